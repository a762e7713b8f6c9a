using data;
using DG.Tweening;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The full-screen cover of a scene change, made from RefrenceSO.CommonUi_MaskUiObj on the
    /// first ShowMask and kept for the whole run. It needs a CanvasGroup: ShowMask sets its alpha
    /// to 1 and HideMask fades it to 0, then hides the panel and raises "MaskHideComplete".
    /// </summary>
    public class Mask_Panel : KeepSingletonPanel<Mask_Panel>
    {
        public override LayerType TargetLayerType => LayerType.Font;

        private Tween fadeTween;

        public Mask_Panel(Transform trans) : base(trans)
        {
            // HideMask does the fading, so the hide that follows it is instant.
            ChangeFadeTime(0);
        }

        /// <summary>
        /// Covers the screen at once, stopping a HideMask that is still fading.
        /// </summary>
        public static void ShowMask()
        {
            if (Instance == null)
            {
                Create(RefrenceSO.Instance.CommonUi_MaskUiObj);
            }
            Instance.fadeTween?.Kill();
            Instance.Show();
            Instance.group.alpha = 1;
        }

        /// <summary>
        /// Fades the mask out over time seconds of real time (a paused game does not stop it).
        /// </summary>
        public static void HideMask(float time)
        {
            Instance.fadeTween?.Kill();
            Instance.fadeTween = Instance.group.DOFade(0, time).SetUpdate(true);
            Instance.fadeTween.onComplete = MaskHideComplete;
        }

        private static void MaskHideComplete()
        {
            Instance.fadeTween = null;
            Instance.Hide();
            BaseEvent<EventCenter>.Instance.EventTrigger("MaskHideComplete");
        }
    }
}
