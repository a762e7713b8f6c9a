// Stand-in for Unity's 2D colliders (UnityEngine.Physics2DModule): Box, Circle, Capsule, Polygon,
// Edge and Composite colliders. Each builds its world shape from its own transform (position,
// rotation, lossy scale) and registers with the physics world while active and enabled.
// Prefab data: {"type": "UnityEngine.BoxCollider2D", "size": [1, 1], "offset": [0, 0.5], "isTrigger": true};
// CircleCollider2D "radius"; CapsuleCollider2D "size", "direction" ("Vertical"/"Horizontal");
// PolygonCollider2D "points" or "m_Paths": [[[x, y], ...], ...]; EdgeCollider2D "points", "m_EdgeRadius";
// a collider with "m_UsedByComposite": true merges into the CompositeCollider2D on its object or a
// parent, which then stands for it in queries and trigger messages (as filled polygons).
using System;

namespace UnityEngine
{
    public enum CapsuleDirection2D
    {
        Vertical,
        Horizontal
    }

    public abstract class Collider2D : Behaviour
    {
        [SerializeField] bool m_IsTrigger;
        [SerializeField] Vector2 m_Offset;
        [SerializeField] internal bool m_UsedByComposite;
        /// <summary>Counts deactivations, so a contact from before one ends even if the collider is back.</summary>
        [NonSerialized] internal int activeGeneration;

        public bool isTrigger
        {
            get => m_IsTrigger;
            set => m_IsTrigger = value;
        }

        /// <summary>The Rigidbody2D on this object or the nearest parent that has one (Unity's attachedRigidbody).</summary>
        internal Rigidbody2D AttachedBody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTransform)
                    foreach (Component c in t.gameObject.components)
                        if (c is Rigidbody2D rb && !rb.destroyed) return rb;
                return null;
            }
        }

        internal override void OnEngineActiveChanged(bool active)
        {
            if (!active) activeGeneration++;
            PhysicsWorld.SetRegistered(this, active);
        }

        /// <summary>A transform's local pose, to tell whether a cached world shape still holds.</summary>
        struct Pose
        {
            public Transform transform;
            public Vector3 position;
            public Quaternion rotation;
            public Vector3 scale;
        }

        /// <summary>The shape's own settings (offset, size, radius, point arrays) for the same purpose.</summary>
        internal struct Settings
        {
            public Vector2 offset;
            public Vector3 values;
            public object points;
        }

        [NonSerialized] Shape2D cachedShape;
        [NonSerialized] Pose[] cachedPoses = new Pose[0];
        [NonSerialized] Settings cachedSettings;

        /// <summary>The world shape; kept while the transforms above and the shape's settings stay the same.</summary>
        internal Shape2D WorldShape()
        {
            if (this is CompositeCollider2D)
            {
                var merged = new Shape2D();
                AddShape(merged);
                return merged;
            }
            Settings settings = CurrentSettings();
            settings.offset = m_Offset;
            if (cachedShape != null && StillHolds(settings)) return cachedShape;
            int depth = 0;
            for (Transform t = transform; !ReferenceEquals(t, null); t = t.parentTransform) depth++;
            if (cachedPoses.Length != depth) cachedPoses = new Pose[depth];
            int i = 0;
            for (Transform t = transform; !ReferenceEquals(t, null); t = t.parentTransform, i++)
                cachedPoses[i] = new Pose { transform = t, position = t.localPosition, rotation = t.localRotation, scale = t.localScale };
            cachedSettings = settings;
            cachedShape = new Shape2D();
            AddShape(cachedShape);
            return cachedShape;
        }

        bool StillHolds(Settings s)
        {
            Settings c = cachedSettings;
            if (s.offset.x != c.offset.x || s.offset.y != c.offset.y || s.values.x != c.values.x || s.values.y != c.values.y
                || s.values.z != c.values.z || !ReferenceEquals(s.points, c.points)) return false;
            int i = 0;
            for (Transform t = transform; !ReferenceEquals(t, null); t = t.parentTransform, i++)
            {
                if (i >= cachedPoses.Length) return false;
                ref Pose p = ref cachedPoses[i];
                if (!ReferenceEquals(p.transform, t)) return false;
                Vector3 a = t.localPosition, b = t.localScale;
                Quaternion q = t.localRotation;
                if (a.x != p.position.x || a.y != p.position.y || a.z != p.position.z || b.x != p.scale.x || b.y != p.scale.y || b.z != p.scale.z
                    || q.x != p.rotation.x || q.y != p.rotation.y || q.z != p.rotation.z || q.w != p.rotation.w) return false;
            }
            return i == cachedPoses.Length;
        }

        internal abstract Settings CurrentSettings();

        internal abstract void AddShape(Shape2D shape);

        /// <summary>The active composite this collider merges into, if any.</summary>
        internal CompositeCollider2D Composite
        {
            get
            {
                if (!m_UsedByComposite || this is CompositeCollider2D) return null;
                for (Transform t = transform; t != null; t = t.parentTransform)
                    foreach (Component c in t.gameObject.components)
                        if (c is CompositeCollider2D cc && cc.engineActive) return cc;
                return null;
            }
        }

        internal Vector2 ToWorld(Matrix4x4 m, Vector2 local)
        {
            Vector3 w = m.MultiplyPoint3x4(new Vector3(local.x + m_Offset.x, local.y + m_Offset.y, 0));
            return new Vector2(w.x, w.y);
        }

        internal float MaxScale
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = Vector2.one;

        public Vector2 size
        {
            get => m_Size;
            set => m_Size = value;
        }

        internal override Settings CurrentSettings() => new Settings { values = m_Size };

        internal override void AddShape(Shape2D shape)
        {
            Matrix4x4 m = transform.localToWorldMatrix;
            float x = m_Size.x * 0.5f, y = m_Size.y * 0.5f;
            shape.AddPolygon(new[]
            {
                ToWorld(m, new Vector2(-x, -y)), ToWorld(m, new Vector2(x, -y)),
                ToWorld(m, new Vector2(x, y)), ToWorld(m, new Vector2(-x, y))
            });
        }
    }

    public class CircleCollider2D : Collider2D
    {
        [SerializeField] float m_Radius = 0.5f;

        public float radius
        {
            get => m_Radius;
            set => m_Radius = value;
        }

        internal override Settings CurrentSettings() => new Settings { values = new Vector3(m_Radius, 0) };

        internal override void AddShape(Shape2D shape)
        {
            Vector2 c = ToWorld(transform.localToWorldMatrix, Vector2.zero);
            shape.AddSegment(c, c, m_Radius * MaxScale);
        }
    }

    public class CapsuleCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = new Vector2(0.5f, 1f);
        [SerializeField] CapsuleDirection2D m_Direction;

        internal override Settings CurrentSettings() => new Settings { values = new Vector3(m_Size.x, m_Size.y, (float)m_Direction) };

        internal override void AddShape(Shape2D shape)
        {
            Vector2 c = ToWorld(transform.localToWorldMatrix, Vector2.zero);
            Vector3 s = transform.lossyScale;
            float w = Mathf.Abs(m_Size.x * s.x), h = Mathf.Abs(m_Size.y * s.y);
            bool vertical = m_Direction == CapsuleDirection2D.Vertical;
            float r = (vertical ? w : h) * 0.5f;
            float half = Mathf.Max(0, (vertical ? h : w) * 0.5f - r);
            Vector3 axis3 = transform.TransformDirection(vertical ? Vector3.up : Vector3.right);
            var axis = new Vector2(axis3.x, axis3.y);
            axis = axis.sqrMagnitude < 1e-8f ? Vector2.zero : axis.normalized;
            shape.AddSegment(c - axis * half, c + axis * half, r);
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        [SerializeField] Vector2[][] m_Paths =
        {
            new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) }
        };

        internal override Settings CurrentSettings() => new Settings { points = m_Paths };

        internal override void AddShape(Shape2D shape)
        {
            Matrix4x4 m = transform.localToWorldMatrix;
            foreach (Vector2[] path in m_Paths)
            {
                if (path == null || path.Length == 0) continue;
                var world = new Vector2[path.Length];
                for (int i = 0; i < path.Length; i++) world[i] = ToWorld(m, path[i]);
                shape.AddPolygon(world);
            }
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        [SerializeField] Vector2[] m_Points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        [SerializeField] float m_EdgeRadius;

        public Vector2[] points
        {
            get => (Vector2[])m_Points.Clone();
            set => m_Points = value == null ? new Vector2[0] : (Vector2[])value.Clone();
        }

        internal override Settings CurrentSettings() => new Settings { values = new Vector3(m_EdgeRadius, 0), points = m_Points };

        internal override void AddShape(Shape2D shape)
        {
            Matrix4x4 m = transform.localToWorldMatrix;
            for (int i = 0; i + 1 < m_Points.Length; i++)
                shape.AddSegment(ToWorld(m, m_Points[i]), ToWorld(m, m_Points[i + 1]), m_EdgeRadius);
        }
    }

    /// <summary>
    /// The union of the colliders marked m_UsedByComposite on its object and below it; it stands for
    /// them in queries and trigger messages, filled (Unity's Polygons geometry type).
    /// </summary>
    public class CompositeCollider2D : Collider2D
    {
        internal override Settings CurrentSettings() => default;

        internal override void AddShape(Shape2D shape)
        {
            foreach (Collider2D c in GameObject.Collect<Collider2D>(gameObject, false, true))
                if (c != this && c.engineActive && c.Composite == this) shape.Add(c.WorldShape());
        }
    }
}
