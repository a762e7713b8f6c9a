// Stand-in for Unity's renderer components (UnityEngine.CoreModule): Renderer, SpriteRenderer,
// LineRenderer, TrailRenderer and MeshFilter. Nothing is drawn: each keeps what the game sets on it.
using System;

namespace UnityEngine
{
    public enum SpriteMaskInteraction
    {
        None,
        VisibleInsideMask,
        VisibleOutsideMask
    }

    public enum LineTextureMode
    {
        Stretch,
        Tile,
        DistributePerSegment,
        RepeatPerSegment,
        Static
    }

    public partial class Renderer
    {
        [SerializeField] Material m_Material;
        [NonSerialized] bool materialIsInstance;

        public int sortingOrder { get; set; }

        /// <summary>The renderer's own material: the first read copies the shared one, as Unity does.</summary>
        public Material material
        {
            get
            {
                if (!materialIsInstance)
                {
                    m_Material = m_Material != null ? new Material(m_Material) { name = m_Material.name + " (Instance)" } : new Material { name = "Default-Material (Instance)" };
                    materialIsInstance = true;
                }
                return m_Material;
            }
            set
            {
                m_Material = value;
                materialIsInstance = true;
            }
        }
    }

    public partial class SpriteRenderer
    {
        [SerializeField] Vector2 m_Size;
        [SerializeField] bool m_HasSize;

        public bool flipX { get; set; }
        public SpriteMaskInteraction maskInteraction { get; set; }

        /// <summary>The drawn size; the sprite's own size until the game sets one.</summary>
        public Vector2 size
        {
            get
            {
                if (m_HasSize || sprite == null) return m_Size;
                Vector3 s = sprite.bounds.size;
                return new Vector2(s.x, s.y);
            }
            set
            {
                m_Size = value;
                m_HasSize = true;
            }
        }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] positions = { Vector3.zero, new Vector3(0, 0, 1) };

        public LineTextureMode textureMode { get; set; }

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, Math.Max(0, value));
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Length)
            {
                Debug.LogError($"LineRenderer.SetPosition index out of bounds! ({index} of {positions.Length})");
                return;
            }
            positions[index] = position;
        }

        /// <summary>Sets as many points as positionCount holds (the rest of the array is ignored).</summary>
        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, this.positions, Math.Min(positions.Length, this.positions.Length));
        }
    }

    public class TrailRenderer : Renderer
    {
        /// <summary>No trail is drawn, so there are no points to remove.</summary>
        public void Clear()
        {
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }
}
