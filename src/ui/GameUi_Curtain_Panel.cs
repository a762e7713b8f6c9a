/*
 * Runs a screen curtain: two bars, top and bottom, slide 100 units toward the middle while the
 * game panels are hidden. They slide back on HideCurtain, which shows the game panels again and
 * hides the curtain once the motion ends.
 */
using DG.Tweening;
using data;
using so;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    public class GameUi_Curtain_Panel : SingletonPanel<GameUi_Curtain_Panel>
    {
        public override LayerType TargetLayerType => LayerType.Font;
        RectTransform topRect;
        RectTransform bottomRect;
        float originalTopY;
        float originalBottomY;
        public static GameUi_Curtain_Panel Load() => Create(SingletonSo<RefrenceSO>.Instance.GameUi_Curtain_PanelObj);
        /// <summary>
        /// Stores the bars' starting y values, which both tweens use as their reference point.
        /// </summary>
        public GameUi_Curtain_Panel(Transform trans) : base(trans)
        {
            topRect = trans.Find("Top") as RectTransform;
            bottomRect = trans.Find("Bottom") as RectTransform;

            originalTopY = topRect.anchoredPosition.y;
            originalBottomY = bottomRect.anchoredPosition.y;
        }
        /// <summary>
        /// The top bar moves down by 100 and the bottom bar up by 100, both with OutCubic easing
        /// over the given time.
        /// </summary>
        public void ShowCurtain(float time = 0.5f)
        {
            Show();
            topRect.DOAnchorPosY(originalTopY - 100, time).SetEase(Ease.OutCubic);
            bottomRect.DOAnchorPosY(originalBottomY + 100, time).SetEase(Ease.OutCubic);
            LayerPanel.Instance.GamePanelHide();
        }
        public void HideCurtain(float time = 0.5f)
        {
            topRect.DOAnchorPosY(originalTopY, time).SetEase(Ease.OutCubic);
            // Only the bottom tween's completion restores the game panels and hides the curtain;
            // both tweens use the same time, so they end together.
            bottomRect.DOAnchorPosY(originalBottomY, time).SetEase(Ease.OutCubic).onComplete = () =>
            {
                LayerPanel.Instance.GamePanelShow();
                Hide();
            };
        }
    }
}
