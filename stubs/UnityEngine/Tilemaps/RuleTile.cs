// Stand-in for RuleTile of Unity's 2D Tilemap Extras (com.unity.2d.tilemap.extras): only the
// default sprite is kept; the neighbour rules are not evaluated (no drawing here).
// Asset data: {"type": "UnityEngine.RuleTile", "m_DefaultSprite": "Sprites/Ground"}.
using UnityEngine.Tilemaps;

namespace UnityEngine
{
    public class RuleTile : TileBase
    {
        public Sprite m_DefaultSprite;
    }
}
