using DG.Tweening;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The hp bar of the level 2-5 boss across the top of the map: Show slides it in full; the red
    /// bar then jumps to the boss's share of hp and the blank bar behind it follows over 0.3 s.
    /// </summary>
    public class Level_2_5_Boss_Hp_Bar : Mono_Singleton<Level_2_5_Boss_Hp_Bar>
    {
        [SerializeField] private SpriteRenderer topSp;
        [SerializeField] private SpriteRenderer blankSp;

        /// <summary>
        /// Width of the sprites at full hp.
        /// </summary>
        [SerializeField] private float fullWidth = 20f;

        /// <summary>
        /// Where the bar rests when shown; it slides down from 4 units above.
        /// </summary>
        [SerializeField] private float showY = 11.5f;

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

        public void Show()
        {
            gameObject.SetActive(true);
            transform.position = new Vector3(transform.position.x, showY + 4, transform.position.z);
            transform.DOMoveY(showY, 0.5f);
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
