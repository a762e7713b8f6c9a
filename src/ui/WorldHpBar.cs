using DG.Tweening;
using plug;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The hp bar that hangs over a character in the world: the hp sprite is sized at once to the
    /// share of hp left, the blank sprite behind it follows over 0.3 s as a trail. It shows when
    /// the character is hurt and hides again 3 s after it is back at full hp; a dead character's
    /// bar empties and hides. The damageable's handle finds it among the character's children.
    /// </summary>
    public class WorldHpBar : MonoBehaviour
    {
        [SerializeField] protected SpriteRenderer hpImage;
        [SerializeField] protected SpriteRenderer blankSp;

        protected DamageableHandle damageableHandle;

        protected Tween tween;

        protected float progress = 1;

        private float blankProgress = 1;

        /// <summary>
        /// Widths of the two sprites at full hp, read before the first change of size.
        /// </summary>
        private float hpWidth = -1;
        private float blankWidth = -1;

        /// <summary>
        /// Hidden by HideHpBar: the bar shows no more until AppearHpBar.
        /// </summary>
        private bool isHide;

        /// <summary>
        /// Share of hp drawn, 0 to 1.
        /// </summary>
        protected virtual float currentProgress
        {
            get => progress;
            set
            {
                progress = value;
                if (hpWidth < 0)
                {
                    hpWidth = hpImage.size.x;
                }
                hpImage.size = new Vector2(value * hpWidth, hpImage.size.y);
            }
        }

        protected virtual float currentBlankProgress
        {
            get => blankProgress;
            set
            {
                blankProgress = value;
                if (blankWidth < 0)
                {
                    blankWidth = blankSp.size.x;
                }
                blankSp.size = new Vector2(value * blankWidth, blankSp.size.y);
            }
        }

        public virtual void SetCharacter(DamageableHandle damageableHandle)
        {
            this.damageableHandle = damageableHandle;
            DamageableResume();
        }

        /// <summary>
        /// Called on every change of hp.
        /// </summary>
        public virtual void UpdateHpBar()
        {
            if (tween != null)
            {
                tween.Kill();
            }

            if (!damageableHandle.isAlive)
            {
                return;
            }

            if (damageableHandle.isMaxHp)
            {
                if (gameObject.activeInHierarchy)
                {
                    this.DelayExecute(3f, CheckHideHpBar);
                }
            }
            else
            {
                AutoShowHpBar();
            }

            currentProgress = (float)damageableHandle.CurHp / damageableHandle.MaxHp;
            tween = DOTween.To(() => currentBlankProgress, x => currentBlankProgress = x, currentProgress, 0.3f)
                .SetEase(Ease.Linear);
        }

        /// <summary>
        /// Hides the bar if the hp is still full.
        /// </summary>
        protected void CheckHideHpBar()
        {
            if (damageableHandle != null && damageableHandle.isMaxHp)
            {
                AutoHideHpBar();
            }
        }

        /// <summary>
        /// Where a bar that has left its character goes back; this one never leaves.
        /// </summary>
        public virtual void MoveToBody()
        {
        }

        /// <summary>
        /// Full and hidden, for a character that starts or starts again.
        /// </summary>
        public virtual void DamageableResume()
        {
            if (tween != null)
            {
                tween.Kill();
            }
            isHide = false;
            currentProgress = 1;
            currentBlankProgress = 1;
            AutoHideHpBar();
        }

        public virtual void DamageableDead()
        {
            if (tween != null)
            {
                tween.Kill();
            }
            currentProgress = 0;
            currentBlankProgress = 0;
            AutoHideHpBar();
        }

        protected virtual void AutoHideHpBar()
        {
            SetHpBarSpInvisible(false);
        }

        protected virtual void AutoShowHpBar()
        {
            if (isHide)
            {
                return;
            }
            SetHpBarSpInvisible(true);
        }

        /// <summary>
        /// Hides the bar for good, until AppearHpBar.
        /// </summary>
        public virtual void HideHpBar()
        {
            isHide = true;
            SetHpBarSpInvisible(false);
        }

        /// <summary>
        /// Shows the bar and lets it show on hits again.
        /// </summary>
        public virtual void AppearHpBar()
        {
            isHide = false;
            SetActive(true);
            SetHpBarSpInvisible(true);
        }

        public virtual void SetActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }

        /// <summary>
        /// Shows (true) or hides (false) the bar's sprites.
        /// </summary>
        public virtual void SetHpBarSpInvisible(bool isActive)
        {
            hpImage.enabled = isActive;
            blankSp.enabled = isActive;
        }
    }
}
