// Stand-in for Unity's Tilemap, TileBase and Tile (UnityEngine.TilemapModule, namespace
// UnityEngine.Tilemaps): a tilemap stores one tile per cell for real (1 x 1 cells, see
// GridLayout). cellBounds covers the cells loaded with a tile and grows as tiles are set.
// Prefab data: a "UnityEngine.Tilemaps.Tilemap" component lists its tiles, each by Resources path:
//   {"type": "UnityEngine.Tilemaps.Tilemap", "m_Tiles": [{"position": [x, y, 0], "tile": "Tiles/Path"}, ...]}
// and a tile asset is {"type": "UnityEngine.Tilemaps.Tile", "sprite": "Sprites/Path"}.
using System;
using System.Collections.Generic;

namespace UnityEngine.Tilemaps
{
    public abstract class TileBase : ScriptableObject
    {
    }

    public class Tile : TileBase
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite
        {
            get => m_Sprite;
            set => m_Sprite = value;
        }
    }

    public sealed class Tilemap : GridLayout, ISerializationCallbackReceiver
    {
        [Serializable]
        internal class TileEntry
        {
            public Vector3Int position;
            public TileBase tile;
        }

        [SerializeField] List<TileEntry> m_Tiles = new List<TileEntry>();
        [NonSerialized] Dictionary<Vector3Int, TileBase> tiles;
        [NonSerialized] BoundsInt bounds;

        Dictionary<Vector3Int, TileBase> Tiles
        {
            get
            {
                if (tiles != null) return tiles;
                tiles = new Dictionary<Vector3Int, TileBase>();
                foreach (TileEntry e in m_Tiles)
                    if (e != null && e.tile != null) tiles[e.position] = e.tile;
                FitBounds();
                return tiles;
            }
        }

        public BoundsInt cellBounds
        {
            get
            {
                _ = Tiles;
                return bounds;
            }
        }

        public TileBase GetTile(Vector3Int position) => Tiles.TryGetValue(position, out TileBase t) && t ? t : null;

        public bool HasTile(Vector3Int position) => GetTile(position) != null;

        public void SetTile(Vector3Int position, TileBase tile)
        {
            if (!tile)
            {
                Tiles.Remove(position);
                return;
            }
            bounds = Tiles.Count == 0 ? new BoundsInt(position, Vector3Int.one) : Grow(bounds, position);
            tiles[position] = tile;
        }

        /// <summary>Fits cellBounds to the cells that hold a tile.</summary>
        void FitBounds()
        {
            bounds = new BoundsInt();
            bool first = true;
            foreach (Vector3Int p in tiles.Keys)
            {
                bounds = first ? new BoundsInt(p, Vector3Int.one) : Grow(bounds, p);
                first = false;
            }
        }

        static BoundsInt Grow(BoundsInt b, Vector3Int p)
        {
            Vector3Int lo = b.min, hi = b.max;
            lo = new Vector3Int(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
            hi = new Vector3Int(Math.Max(hi.x, p.x + 1), Math.Max(hi.y, p.y + 1), Math.Max(hi.z, p.z + 1));
            return new BoundsInt(lo, hi - lo);
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
            if (tiles == null) return;
            m_Tiles = new List<TileEntry>();
            foreach (var pair in tiles) m_Tiles.Add(new TileEntry { position = pair.Key, tile = pair.Value });
        }

        void ISerializationCallbackReceiver.OnAfterDeserialize() => tiles = null;
    }
}
