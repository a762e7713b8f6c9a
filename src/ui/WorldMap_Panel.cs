using data;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The world map of the home scene, made from RefrenceSO.HomeUi_WorldMapPanelObj; the player
    /// opens it in front of everything (LayerPanel.ShowFontPanel) when it walks off the map.
    /// </summary>
    public class WorldMap_Panel : SingletonPanel<WorldMap_Panel>
    {
        public static WorldMap_Panel Load()
        {
            return Create(RefrenceSO.Instance.HomeUi_WorldMapPanelObj);
        }

        public WorldMap_Panel(Transform trans) : base(trans)
        {
        }
    }
}
