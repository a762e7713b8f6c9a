/*
 * Home-scene player that opens UI panels when it walks into named trigger objects.
 * OnTriggerEnter2D compares the other object's name against a fixed list and shows the matching
 * panel through LayerPanel, and the first match wins. When the Disappear animation completes, the
 * player switches to Idle, shows the world map panel and hides its Body child.
 */
using game;

using game.manager;

using other;

using pick;

using Player;

using tool;

using UnityEngine;

using ui;

namespace home
{
    public class Home_Player : PlayerController
    {
        protected override void OnTriggerEnter2D(Collider2D other)
        {
            // Names are compared exactly and case-sensitively, so a renamed trigger object opens
            // no panel.
            if (other.gameObject.name.Equals("Map"))
            {
                LayerPanel.Instance.ShowPanel("MapPanel");
            }
            else if (other.gameObject.name.Equals("TowerTalentTree"))
            {
                LayerPanel.Instance.ShowPanel("TowerTalentPanel");
            }
            else if (other.gameObject.name.Equals("HeroTalentTree"))
            {
                LayerPanel.Instance.ShowPanel("HeroTalentPanel");
            }
            else if (other.gameObject.name.Equals("CoreTalentTree"))
            {
                LayerPanel.Instance.ShowPanel("CoreTalentPanel");
            }
            else if (other.gameObject.name.Equals("HeroChoose"))
            {
                LayerPanel.Instance.ShowPanel("HeroChoosePanel");
            }
            else if (other.gameObject.name.Equals("Prepare"))
            {
                LayerPanel.Instance.ShowPanel("PreparePanel");
            }
            else if (other.gameObject.name.Equals("SeedBox"))
            {
                LayerPanel.Instance.ShowPanel("SeedPanel");
            }
            else if (other.CompareTag("FarmLand"))
            {
            }
        }

        protected override void OnTriggerExit2D(Collider2D other)
        {
            if (other.CompareTag("FarmLand"))
            {
                // Feet.Point().pos is looked up on the Farm_Layer tilemap to tell whether the
                // player is still standing on farmland.
                if (TileMapSetting.GetTileMap(TileMapType.Farm_Layer).HasTile(Feet.Point().pos))
                {
                    return;
                }
                else
                {
                    if (pickableType == PickableType.Null || pickableType == PickableType.WateringCan || pickableType == PickableType.Harvester)
                    {
                        return;
                    }
                }
            }
        }

        public override void AnimatorStateComplete()
        {
            // The base handler runs first, so the Disappear check sees the state as it is after
            // base processing.
            base.AnimatorStateComplete();
            if (PlayerState == PlayerState.Disappear)
            {
                // The state leaves Disappear before the map is shown, so a later completion does
                // not enter this branch again.
                PlayerState = PlayerState.Idle;
                LayerPanel.Instance.ShowFontPanel(SingletonPanel<WorldMap_Panel>.Instance);
                transform.Find("Body").gameObject.SetActive(false);
            }
        }
    }
}
