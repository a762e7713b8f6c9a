using System.Collections;
using game;
using UnityEngine;
using UnityEngine.Events;

namespace tool
{
    /// <summary>
    /// Transform helpers, and moves that run as coroutines of the MonoBehaviour they are called
    /// on: StopAllCoroutines on it stops a move where it is, and complete does not run. Speeds are
    /// in world units per second of game time.
    /// </summary>
    public static class Transform_Extend
    {
        #region 距離與方向

        /// <summary>
        /// True when the transform is farther than dis from pos.
        /// </summary>
        public static bool DisLongerThan(this Transform transform, Vector3 pos, float dis)
        {
            return Vector3.Distance(transform.position, pos) > dis;
        }

        /// <summary>
        /// True when the two transforms are farther than dis apart.
        /// </summary>
        public static bool DisLongerThan(this Transform transform, Transform target, float dis)
        {
            return Vector3.Distance(transform.position, target.position) > dis;
        }

        /// <summary>
        /// The side the target lies on, seen from the transform: Right or Left when it is at least
        /// as far across as up or down, else Up or Down.
        /// </summary>
        public static FaceDir WatchToTarget(this Transform transform, Vector3 target)
        {
            Vector3 dir = target - transform.position;
            if (Mathf.Abs(dir.x) >= Mathf.Abs(dir.y))
            {
                return dir.x >= 0 ? FaceDir.Right : FaceDir.Left;
            }
            return dir.y >= 0 ? FaceDir.Up : FaceDir.Down;
        }

        /// <summary>
        /// The downward acceleration the body falls with: the world gravity times its gravity
        /// scale, as a positive number when it falls down.
        /// </summary>
        public static float RealGravity(this Rigidbody2D rb2D)
        {
            return -Physics2D.gravity.y * rb2D.gravityScale;
        }

        /// <summary>
        /// Calls action for each direct child in sibling order, with its index.
        /// </summary>
        public static void ForeachChild(this Transform transform, UnityAction<int, Transform> action)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                action(i, transform.GetChild(i));
            }
        }

        #endregion

        #region 移動

        /// <summary>
        /// Moves the MonoBehaviour's own transform straight to target at speed, then runs complete.
        /// </summary>
        public static void DoSpeedMove(this MonoBehaviour mono, float speed, Vector3 target, UnityAction complete)
        {
            mono.StartCoroutine(SpeedMoveIE(mono.transform, speed, target, complete));
        }

        /// <summary>
        /// Moves trans straight to target at speed, on the coroutines of mono, then runs complete.
        /// </summary>
        public static void DoSpeedMove(this MonoBehaviour mono, Transform trans, float speed, Vector3 target, UnityAction complete)
        {
            mono.StartCoroutine(SpeedMoveIE(trans, speed, target, complete));
        }

        private static IEnumerator SpeedMoveIE(Transform trans, float speed, Vector3 target, UnityAction complete)
        {
            yield return MoveToIE(trans, speed, target);
            complete?.Invoke();
        }

        /// <summary>
        /// Moves the MonoBehaviour's own transform along the points in order, in straight lines at
        /// speed, then runs complete at the last one.
        /// </summary>
        public static void PointsMove(this MonoBehaviour mono, float speed, Vector3[] points, UnityAction complete)
        {
            mono.StartCoroutine(PointsMoveIE(mono.transform, speed, points, complete));
        }

        /// <summary>
        /// Places trans at start and moves it straight to end at speed, on the coroutines of mono,
        /// then runs complete.
        /// </summary>
        public static void PointsMove(this MonoBehaviour mono, Transform trans, float speed, Vector3 start, Vector3 end, UnityAction complete)
        {
            trans.position = start;
            mono.StartCoroutine(PointsMoveIE(trans, speed, new[] { start, end }, complete));
        }

        private static IEnumerator PointsMoveIE(Transform trans, float speed, Vector3[] points, UnityAction complete)
        {
            for (int i = 0; i < points.Length; i++)
            {
                yield return MoveToIE(trans, speed, points[i]);
            }
            complete?.Invoke();
        }

        private static IEnumerator MoveToIE(Transform trans, float speed, Vector3 target)
        {
            // The first step is taken at the call, and the arrival ends the move in the same frame.
            while (true)
            {
                trans.position = Vector3.MoveTowards(trans.position, target, speed * Time.deltaTime);
                if (trans.position == target)
                {
                    yield break;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Moves the MonoBehaviour's own transform along the Bezier curve that the points control
        /// (from the first point to the last, bending toward the ones between) at about speed,
        /// then runs complete.
        /// </summary>
        public static void CurveMove(this MonoBehaviour mono, float speed, Vector3[] curvePoints, UnityAction complete)
        {
            mono.StartCoroutine(CurveMoveIE(mono.transform, speed, (Vector3[])curvePoints.Clone(), complete));
        }

        /// <summary>
        /// Moves the MonoBehaviour's own transform from where it is to target along the curve that
        /// bends toward inflection, at about speed, then runs complete.
        /// </summary>
        public static void CurveMove(this MonoBehaviour mono, float speed, Vector3 inflection, Vector3 target, UnityAction complete)
        {
            mono.StartCoroutine(CurveMoveIE(mono.transform, speed, new[] { mono.transform.position, inflection, target }, complete));
        }

        private static IEnumerator CurveMoveIE(Transform trans, float speed, Vector3[] controlPoints, UnityAction complete)
        {
            // The curve is walked by its parameter at the rate its measured length gives, so the
            // whole curve takes about length / speed seconds.
            float length = 0;
            Vector3 last = controlPoints[0];
            for (int i = 1; i <= 20; i++)
            {
                Vector3 point = BezierPoint(controlPoints, i / 20f);
                length += Vector3.Distance(last, point);
                last = point;
            }

            float t = 0;
            trans.position = controlPoints[0];
            while (t < 1)
            {
                yield return null;
                t = length > 0 ? Mathf.Min(1, t + speed * Time.deltaTime / length) : 1;
                trans.position = BezierPoint(controlPoints, t);
            }
            complete?.Invoke();
        }

        private static Vector3 BezierPoint(Vector3[] controlPoints, float t)
        {
            var points = (Vector3[])controlPoints.Clone();
            for (int count = points.Length - 1; count > 0; count--)
            {
                for (int i = 0; i < count; i++)
                {
                    points[i] = Vector3.Lerp(points[i], points[i + 1], t);
                }
            }
            return points[0];
        }

        #endregion
    }
}
