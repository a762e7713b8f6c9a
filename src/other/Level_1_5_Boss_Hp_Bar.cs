using DG.Tweening;
using Enemy;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The hp bar of the level 1-5 boss across the top of the map: the red bar jumps to the boss's
    /// share of hp, the blank bar behind it follows over 0.3 s. stage_1 and stage_2 are the marks
    /// of the boss's two stages.
    /// </summary>
    public class Level_1_5_Boss_Hp_Bar : Mono_Singleton<Level_1_5_Boss_Hp_Bar>
    {
        [SerializeField] private SpriteRenderer topSp;
        [SerializeField] private SpriteRenderer blankSp;
        [SerializeField] private GameObject stage_1;
        [SerializeField] private GameObject stage_2;

        /// <summary>
        /// Width of the sprites at full hp.
        /// </summary>
        [SerializeField] private float fullWidth = 20f;

        private float progress = 1;
        private float blankProgress = 1;
        private Tween tween;

        private float currentProgress
        {
            get => progress;
            set
            {
                progress = value;
                topSp.size = new Vector2(value * fullWidth, topSp.size.y);
            }
        }

        private float currentBlankProgress
        {
            get => blankProgress;
            set
            {
                blankProgress = value;
                blankSp.size = new Vector2(value * fullWidth, blankSp.size.y);
            }
        }

        /// <summary>
        /// Shows the bar with the boss's hp and the stage 1 mark.
        /// </summary>
        public void EnterStage1()
        {
            gameObject.SetActive(true);
            stage_1.SetActive(true);
            stage_2.SetActive(false);
            var damageable = Level_1_5_Boss.Instance.enemyDamageable;
            currentProgress = damageable.HpRate;
            currentBlankProgress = currentProgress;
        }

        public void EnterStage2()
        {
            stage_1.SetActive(false);
            stage_2.SetActive(true);
        }

        public void UpdateHp(int curHp, int maxHp)
        {
            tween?.Kill();
            currentProgress = (float)curHp / maxHp;
            tween = DOTween.To(() => currentBlankProgress, x => currentBlankProgress = x, currentProgress, 0.3f)
                .SetEase(Ease.Linear);
        }
    }
}
