using data;
using DG.Tweening;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The title screen's background, shown as soon as it loads, on the bottom layer. Its child
    /// "LoopBg" scrolls left for ever, as the help panel's background does.
    /// </summary>
    public class LoopPanel : SingletonPanel<LoopPanel>
    {
        public override LayerType TargetLayerType => LayerType.Buttom;

        private readonly RectTransform loopBg;
        private const float rollTime = 60f;

        public static LoopPanel Load()
        {
            LoopPanel panel = Create(RefrenceSO.Instance.StartUi_LoopPanelObj);
            panel.Show();
            return panel;
        }

        public LoopPanel(Transform trans) : base(trans)
        {
            loopBg = trans.Find("LoopBg").GetComponent<RectTransform>();
        }

        protected override void OnShowAction()
        {
            BgLoop();
        }

        /// <summary>
        /// Scrolls 3840 units left over 60 seconds at constant speed, then jumps back to 0 and
        /// starts again.
        /// </summary>
        void BgLoop()
        {
            loopBg.anchoredPosition = new Vector2(0, 0);
            loopBg.DOAnchorPosX(-3840, rollTime).SetUpdate(true).SetEase(Ease.Linear).onComplete = BgLoop;
        }
    }
}
