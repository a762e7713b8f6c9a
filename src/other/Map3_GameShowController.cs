using ui;

namespace other
{
    /// <summary>
    /// Level controller of map 3: the map skill panel (Map3Thing's skills) is hidden with the rest
    /// of the HUD before play and slides in when play starts.
    /// </summary>
    public class Map3_GameShowController : GameShowController
    {
        protected override void HideUi()
        {
            base.HideUi();
            GameUi_Map3_SkillPanel.Instance.PanelHide();
        }

        public override void StartPlay()
        {
            base.StartPlay();
            GameUi_Map3_SkillPanel.Instance.MoveOutPanel();
        }
    }
}
