/*
 * A boss health bar drawn by resizing two sprites. Progress in 0..1 is multiplied by fullHpWidth
 * at a fixed height of 0.95. On each update, hpImage jumps to the new fraction, and blankSp tweens
 * to it linearly over 0.3 s. For example, 400/1000 HP gives a width of 0.4 × 10.95 = 4.38. The
 * avatar changes across five sprites as health falls. Several base behaviors, such as following
 * the body, auto show/hide and activation, are overridden with empty bodies, so the bar stays
 * where SetCharacter or AppearHpBar puts it.
 */
using System.Collections.Generic;
using DG.Tweening;
using plug;
using ui;
using UnityEngine;

namespace other
{
    public class Map_2_Boss_HpBar : BossWorldHpBar
    {
        [SerializeField] protected SpriteRenderer avatarRenderer;
        [SerializeField] private List<Sprite> avatarList;

        protected float fullHpWidth = 10.95f;

        protected override float currentProgress
        {
            get => progress;
            set
            {
                progress = value;
                // The avatar is refreshed on every progress change, including reset and death.
                UpdateAvatar();
                hpImage.size = new Vector2(value * fullHpWidth, 0.95f);
            }
        }

        protected override float currentBlankProgress
        {
            // Reads the current width back as a fraction, so each tween starts from where the
            // blank bar actually is.
            get => blankSp.size.x / fullHpWidth;
            set => blankSp.size = new Vector2(value * fullHpWidth, 0.95f);
        }

        public override void SetCharacter(DamageableHandle damageableHandle)
        {
            base.SetCharacter(damageableHandle);
            gameObject.SetActive(true);
            transform.SetParent(Mono_Singleton<GameShowController>.Instance.transform);
            transform.position = new Vector3(0, 16.5f, 0);
        }

        public override void UpdateHpBar()
        {
            // Stops the previous blank-bar tween, so two tweens never write blankSp at once.
            if (tween != null)
            {
                tween.Kill();
            }

            if (!damageableHandle.isAlive)
            {
                return;
            }

            // The HP has just returned to full from another value. The bar is not redrawn; a hide
            // check is scheduled 3 s later instead.
            if (damageableHandle.previousHp != damageableHandle.MaxHp && damageableHandle.isMaxHp)
            {
                this.DelayExecute(3f, CheckHideHpBar);
                return;
            }

            AutoShowHpBar();
            // The float cast keeps the ratio fractional when CurHp and MaxHp are integers.
            currentProgress = (float)damageableHandle.CurHp / damageableHandle.MaxHp;
            tween = DOTween.To(() => currentBlankProgress, x => currentBlankProgress = x, currentProgress, 0.3f)
                .SetEase(Ease.Linear);
        }

        public override void MoveToBody()
        {
        }

        public override void DamageableResume()
        {
            // Both bars snap to full with no tween.
            currentProgress = 1;
            currentBlankProgress = 1;
        }

        public override void DamageableDead()
        {
            // The blank bar drains to 0 over 0.3 s, while the HP bar and avatar switch to empty at
            // once.
            tween = DOTween.To(() => currentBlankProgress, x => currentBlankProgress = x, 0, 0.3f)
                .SetEase(Ease.Linear);
            currentProgress = 0;
        }

        protected override void AutoHideHpBar()
        {
        }

        protected override void AutoShowHpBar()
        {
        }

        public override void SetActive(bool isActive)
        {
        }

        public override void SetHpBarSpInvisible(bool isActive)
        {
        }

        /// <summary>
        /// Thresholds are checked from the top. For example, 0.6 picks avatarList[1], and exactly
        /// 0.02 falls through to avatarList[4]. The list needs five sprites.
        /// </summary>
        private void UpdateAvatar()
        {
            if (progress > 0.75f)
            {
                avatarRenderer.sprite = avatarList[0];
                return;
            }
            if (progress > 0.5f)
            {
                avatarRenderer.sprite = avatarList[1];
                return;
            }
            if (progress > 0.25f)
            {
                avatarRenderer.sprite = avatarList[2];
                return;
            }
            if (progress > 0.02f)
            {
                avatarRenderer.sprite = avatarList[3];
                return;
            }
            avatarRenderer.sprite = avatarList[4];
        }

        public override void AppearHpBar()
        {
            // Starts 5 units higher and slides down to y = 11.5 over 1 s.
            transform.position = new Vector3(0, 16.5f, 0);
            transform.DOMove(new Vector3(0, 11.5f, 0), 1f);
        }
    }
}
