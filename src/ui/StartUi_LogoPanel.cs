using data;
using game.manager;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The logo in front of the title screen. It loads hidden; PlayAnim shows it, holds it for
    /// two seconds and fades it out over one (its CanvasGroup's alpha).
    /// </summary>
    public class StartUi_LogoPanel : SingletonPanel<StartUi_LogoPanel>
    {
        public override LayerType TargetLayerType => LayerType.Font;

        private const float holdTime = 2f;
        private const float logoFadeTime = 1f;

        public static StartUi_LogoPanel Load()
        {
            return Create(RefrenceSO.Instance.StartUi_LogoPanelObj);
        }

        public StartUi_LogoPanel(Transform trans) : base(trans)
        {
            ChangeFadeTime(logoFadeTime);
        }

        public void PlayAnim()
        {
            Show();
            Mono_Manager.MonoManagerDelayExecute(holdTime, FadeOutHide);
        }
    }
}
