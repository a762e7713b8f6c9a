/*
 * Adds the map-4 skill panel to the base show flow. The panel hides with the rest of the UI, and
 * when play starts it is shown and Map4Thing starts the basket and skill input.
 */
using game;
using ui;

namespace other
{
    public class Map4_GameShowController :GameShowController
    {
        protected override void HideUi()
        {
            base.HideUi();
            GameUi_Map4_SkillPanel.Instance.PanelHide();
        }

        public override void StartPlay()
        {
            base.StartPlay();
            ui.GameUi_Map4_SkillPanel.Instance.PanelShow();
            Map4Thing.Instance.SetBasketFollow();
        }
    }
}
