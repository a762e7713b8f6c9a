/*
 * Draws the boss health bar as two sprites whose widths follow a 0 to 1 fraction: the top sprite
 * jumps to the new value, and the blank sprite behind it catches up by tween. The two init methods
 * set both fractions and slide the panel into view, differing only in whether center is shown.
 * UpdateHp then follows damage, while PanelShow and PanelHide move the panel vertically.
 */
using Enemy;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_5_3_Boss_Hp_Bar : Mono_Singleton<Level_5_3_Boss_Hp_Bar>
    {
        [SerializeField] SpriteRenderer topSp;
        [SerializeField] SpriteRenderer blankSp;

        private static float fullHpRate = 26.1f;
        int curHp;
        public int CurHp => curHp;

        [SerializeField] GameObject center;

        #region 生命進度條
        float progress;
        protected float currentProgress
        {
            get => progress;
            set
            {
                progress = value;
                // Width is the fraction times fullHpRate at a fixed height, e.g. 50 of 200 HP
                // gives 0.25 × 26.1 = 6.525.
                topSp.size = new Vector2(value * fullHpRate, 1.15f);
            }
        }

        float blankProgress;
        protected virtual float currentBlankProgress
        {
            get => blankProgress;
            set
            {
                blankProgress = value;
                blankSp.size = new Vector2(value * fullHpRate, 1.15f);
            }
        }

        Transform hp;
        #endregion

        public void Form_1_InitHp(int curHp, int maxHp)
        {
            center.SetActive(false);
            currentProgress = (float)curHp / (float)maxHp;
            currentBlankProgress = currentProgress;
            PanelShow();
        }

        public void Form_2_InitHp(int curHp, int maxHp)
        {
            center.SetActive(true);
            currentProgress = (float)curHp / (float)maxHp;
            currentBlankProgress = currentProgress;
            PanelShow();
        }

        public void UpdateHp(int curHp,int maxHp)
        {
            currentProgress = (float)curHp / (float)maxHp;
            // The blank sprite tweens linearly over 0.3 s to just under the new fraction, so the
            // lost portion shows briefly before shrinking away. A maxHp of 0 makes the fraction
            // infinite or NaN.
            DOTween.To(() => currentBlankProgress, x => { currentBlankProgress = x; }, currentProgress - 0.002f, 0.3f).SetEase(Ease.Linear);
        }

        public void PanelShow()
        {
            transform.DOMoveY(11.9f, 0.5f);
        }

        public void PanelHide()
        {
            transform.DOMoveY(16, 0.5f);
        }
    }
}
