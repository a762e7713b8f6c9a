/*
 * Shows the help screen, which behaves differently depending on the current scene. Outside the
 * GameStart scene, a background strip scrolls in an endless loop. In GameStart, showing fades the
 * main panel and hiding brings it back. Hide either removes the panel at once through LayerPanel
 * or fades it out.
 */
using game.manager;
using DG.Tweening;
using UnityEngine;
using so;
using data;
using UnityEngine.UI;
using other;

namespace ui
{
    public class HelpPanel : SingletonPanel<HelpPanel>
    {

        RectTransform loopBg;
        /// <summary>
        /// Seconds for one full scroll of the background strip.
        /// </summary>
        const float rollTime = 60f;
        public static HelpPanel Load()
        {
            return Create(RefrenceSO.Instance.StartUi_HelpPanelObj);
        }
        public HelpPanel(Transform trans) : base(trans)
        {
            loopBg = trans.Find("LoopBg").GetComponent<RectTransform>();
            trans.Find("Back").GetComponent<ClickUpDownButton>().clickAction = Hide;
            // The scene is checked once, in the constructor, to decide whether the scrolling
            // background is visible.
            if (SceManager.CurSceneType != SceneType.GameStart)
            {
                loopBg.gameObject.SetActive(true);
            }
            ChangeFadeTime(0);
        }
        protected override void OnShowAction()
        {
            if (SceManager.CurSceneType != SceneType.GameStart)
            {
                BgLoop();
                return;
            }
            MainPanel.Instance.FadePanel(true);
        }

        public override void Hide()
        {
            // Respects the base CanHide check before doing anything.
            if (!CanHide)
            {
                return;
            }

            // With no group or outside GameStart, the panel is hidden at once. Otherwise FadeHide
            // is used.
            if(group==null||SceManager.CurSceneType != SceneType.GameStart)
            {
                // The immediate path sets the layer, hands the panel to LayerPanel, and calls
                // OnHideAction itself.
                CurLayerType = LayerType.Hide;
                LayerPanel.Instance.HidePanel(this);
                OnHideAction();
            }
            else
                FadeHide();
            // The tooltip is hidden on both paths.
            PinTextMeshPro.HidePanel();
        }
        protected override void OnHideAction()
        {
            if(SceManager.CurSceneType == SceneType.GameStart)
                MainPanel.Instance.FadePanel(false);
        }
        void BgLoop()
        {
            // Killing the old tween before resetting the position stops repeated Shows from
            // stacking scroll tweens.
            loopBg.DOKill();
            loopBg.anchoredPosition = new Vector2(0, 0);
            // Moves the strip linearly from x 0 to -3840 over 60 seconds. SetUpdate(true) uses
            // unscaled time so it keeps moving while the game is paused. onComplete restarts
            // BgLoop, which makes the scroll endless.
            loopBg.DOAnchorPosX(-0 - 3840, rollTime,false).SetUpdate(true).SetEase(Ease.Linear).onComplete = BgLoop;
        }
    }
}
