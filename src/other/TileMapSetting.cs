using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace other
{
    /// <summary>
    /// The tilemaps of the scene by TileMapType: the layer of a type is the Tilemap whose object
    /// carries the type's name (Base_Layer, Road_Layer, CanBuild_Layer ...), usually a child of
    /// the level item's Grid. A type the scene has no tilemap for gives null.
    /// </summary>
    public static class TileMapSetting
    {
        /// <summary>
        /// Found tilemaps; an entry whose tilemap went with its scene is looked up again.
        /// </summary>
        private static readonly Dictionary<TileMapType, Tilemap> tileMapDic = new Dictionary<TileMapType, Tilemap>();

        public static Tilemap GetTileMap(TileMapType tileMapType)
        {
            if (tileMapDic.TryGetValue(tileMapType, out Tilemap tilemap) && tilemap != null)
            {
                return tilemap;
            }

            tilemap = null;
            string layerName = tileMapType.ToString();
            foreach (Tilemap sceneTilemap in Object.FindObjectsOfType<Tilemap>())
            {
                if (sceneTilemap.name == layerName)
                {
                    tilemap = sceneTilemap;
                    break;
                }
            }

            tileMapDic[tileMapType] = tilemap;
            return tilemap;
        }

        /// <summary>
        /// Every cell of the tilemap that holds a tile, row by row from the lowest; none for a
        /// layer the scene does not have (null), as BlockManger asks for its lock layer in every
        /// level.
        /// </summary>
        public static List<Vector3Int> GetAllTilePoint(Tilemap tilemap)
        {
            List<Vector3Int> points = new List<Vector3Int>();
            if (tilemap == null) return points;

            foreach (Vector3Int pos in tilemap.cellBounds.allPositionsWithin)
            {
                if (tilemap.HasTile(pos))
                {
                    points.Add(pos);
                }
            }
            return points;
        }

        /// <summary>
        /// The tile at the cell on the type's layer; null when the cell or the layer has none.
        /// </summary>
        public static TileBase GetTileBase(TileMapType tileMapType, Vector3Int pos)
        {
            Tilemap tilemap = GetTileMap(tileMapType);
            if (tilemap == null) return null;
            return tilemap.GetTile(pos);
        }
    }
}
