// Stand-in for Unity's 2D physics (UnityEngine.Physics2DModule): the exact shape tests behind the
// colliders, the queries and the trigger contacts. A world shape is a set of filled polygons (box,
// polygon, composite) and of rounded segments (circle, capsule, edge).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Collects world-space filled polygons and radius-padded segments with a running axis-aligned
    /// bounds, and answers point and overlap tests: bounds are checked first, then every segment
    /// and polygon pair is compared by distance within a 1e-5 tolerance, with insides found by
    /// even-odd crossing and two polygons also counted as overlapping when either one's first
    /// vertex lies inside the other.
    /// </summary>
    internal sealed class Shape2D
    {
        internal struct Segment
        {
            public Vector2 a;
            public Vector2 b;
            public float radius;
        }

        const float Tolerance = 1e-5f;

        internal readonly List<Vector2[]> polygons = new List<Vector2[]>();
        internal readonly List<Segment> segments = new List<Segment>();
        internal Vector2 min = new Vector2(float.PositiveInfinity, float.PositiveInfinity);
        internal Vector2 max = new Vector2(float.NegativeInfinity, float.NegativeInfinity);

        internal bool IsEmpty => polygons.Count == 0 && segments.Count == 0;

        internal void AddPolygon(Vector2[] points)
        {
            if (points == null || points.Length == 0) return;
            polygons.Add(points);
            foreach (Vector2 p in points) Grow(p, 0);
        }

        internal void AddSegment(Vector2 a, Vector2 b, float radius)
        {
            segments.Add(new Segment { a = a, b = b, radius = radius });
            Grow(a, radius);
            Grow(b, radius);
        }

        internal void Add(Shape2D other)
        {
            foreach (Vector2[] p in other.polygons) AddPolygon(p);
            foreach (Segment s in other.segments) AddSegment(s.a, s.b, s.radius);
        }

        void Grow(Vector2 p, float r)
        {
            min = new Vector2(Mathf.Min(min.x, p.x - r), Mathf.Min(min.y, p.y - r));
            max = new Vector2(Mathf.Max(max.x, p.x + r), Mathf.Max(max.y, p.y + r));
        }

        internal bool BoundsOverlap(Shape2D other)
        {
            return min.x <= other.max.x && other.min.x <= max.x && min.y <= other.max.y && other.min.y <= max.y;
        }

        internal bool ContainsPoint(Vector2 p)
        {
            if (p.x < min.x || p.x > max.x || p.y < min.y || p.y > max.y) return false;
            foreach (Segment s in segments)
                if (PointSegmentDistance(p, s.a, s.b) <= s.radius + Tolerance) return true;
            foreach (Vector2[] poly in polygons)
                if (PointInPolygon(p, poly)) return true;
            return false;
        }

        internal bool Overlaps(Shape2D other)
        {
            if (IsEmpty || other.IsEmpty || !BoundsOverlap(other)) return false;
            foreach (Segment s in segments)
            {
                foreach (Segment t in other.segments)
                    if (SegmentDistance(s.a, s.b, t.a, t.b) <= s.radius + t.radius + Tolerance) return true;
                foreach (Vector2[] q in other.polygons)
                    if (SegmentTouchesPolygon(s, q)) return true;
            }
            foreach (Vector2[] p in polygons)
            {
                foreach (Segment t in other.segments)
                    if (SegmentTouchesPolygon(t, p)) return true;
                foreach (Vector2[] q in other.polygons)
                    if (PolygonsOverlap(p, q)) return true;
            }
            return false;
        }

        static bool SegmentTouchesPolygon(Segment s, Vector2[] poly)
        {
            if (PointInPolygon(s.a, poly)) return true;
            for (int i = 0; i < poly.Length; i++)
                if (SegmentDistance(s.a, s.b, poly[i], poly[(i + 1) % poly.Length]) <= s.radius + Tolerance) return true;
            return false;
        }

        static bool PolygonsOverlap(Vector2[] p, Vector2[] q)
        {
            if (PointInPolygon(p[0], q) || PointInPolygon(q[0], p)) return true;
            for (int i = 0; i < p.Length; i++)
                for (int j = 0; j < q.Length; j++)
                    if (SegmentDistance(p[i], p[(i + 1) % p.Length], q[j], q[(j + 1) % q.Length]) <= Tolerance) return true;
            return false;
        }

        /// <summary>Even-odd rule, so concave outlines work too.</summary>
        internal static bool PointInPolygon(Vector2 p, Vector2[] poly)
        {
            if (poly.Length < 3) return false;
            bool inside = false;
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
            {
                Vector2 a = poly[i], b = poly[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
            }
            return inside;
        }

        internal static float PointSegmentDistance(Vector2 p, Vector2 a, Vector2 b)
        {
            Vector2 ab = b - a;
            float len2 = ab.x * ab.x + ab.y * ab.y;
            float t = len2 <= 0 ? 0 : Mathf.Clamp01(((p.x - a.x) * ab.x + (p.y - a.y) * ab.y) / len2);
            float dx = a.x + ab.x * t - p.x, dy = a.y + ab.y * t - p.y;
            return Mathf.Sqrt(dx * dx + dy * dy);
        }

        internal static float SegmentDistance(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
        {
            if (SegmentsCross(a, b, c, d)) return 0;
            return Mathf.Min(Mathf.Min(PointSegmentDistance(a, c, d), PointSegmentDistance(b, c, d)),
                Mathf.Min(PointSegmentDistance(c, a, b), PointSegmentDistance(d, a, b)));
        }

        static float Cross(Vector2 o, Vector2 a, Vector2 b) => (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);

        /// <summary>Proper crossings only; touching and collinear cases fall to the point distances.</summary>
        static bool SegmentsCross(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
        {
            float d1 = Cross(c, d, a), d2 = Cross(c, d, b), d3 = Cross(a, b, c), d4 = Cross(a, b, d);
            return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
        }
    }
}
