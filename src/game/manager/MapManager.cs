using other;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace game.manager
{
    /// <summary>
    /// 地圖管理: the road of a level that opens and closes while it is played (Path_2 under the
    /// trees of 4-5, the centre of 5-3). Its cells are the tiles of layerPathPoint, a tilemap of
    /// the level item that this component sits beside; while removed they are not road, so the
    /// road-only skills cannot aim there.
    /// </summary>
    public class MapManager : Mono_Singleton<MapManager>
    {
        [SerializeField] private Tilemap layerPathPoint;

        /// <summary>
        /// The cells of layerPathPoint stop being road.
        /// </summary>
        public void RemoveLayerPathPointFormTile()
        {
            foreach (Vector3Int pos in TileMapSetting.GetAllTilePoint(layerPathPoint))
            {
                Flag_Extend.RemoveFlag(ref PointManager.Instance.GetPointByPos(pos).pointOnMap, TileMapType.Road_Layer);
            }
        }

        /// <summary>
        /// The cells of layerPathPoint are road again.
        /// </summary>
        public void AddLayerPathPointFormTile()
        {
            foreach (Vector3Int pos in TileMapSetting.GetAllTilePoint(layerPathPoint))
            {
                Flag_Extend.AddFlag(ref PointManager.Instance.GetPointByPos(pos).pointOnMap, TileMapType.Road_Layer);
            }
        }
    }
}
