using UnityEngine;

namespace tool
{
    /// <summary>
    /// 曲線工具
    /// </summary>
    public static class CurveTool
    {
        public static class Curve
        {
            /// <summary>
            /// A random bend point for a curve from start to target: at alongRate of the way
            /// (0 start, 1 target), pushed sideways by sideRate of the distance to one side or the
            /// other at random. With start (0, 0), target (10, 0) and rates 0.3 and 0.4 it is
            /// (3, 4) or (3, -4).
            /// </summary>
            public static Vector3 GetRandomInflectionPont(Vector2 start, Vector2 target, float alongRate, float sideRate)
            {
                Vector2 line = target - start;
                Vector2 side = new Vector2(-line.y, line.x);
                if (Random.value < 0.5f)
                {
                    side = -side;
                }
                return start + line * alongRate + side * sideRate;
            }
        }
    }
}
