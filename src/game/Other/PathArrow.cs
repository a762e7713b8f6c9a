using System.Collections.Generic;
using other;
using UnityEngine;

namespace game.Other
{
    /// <summary>
    /// An arrow that runs along an enemy path from its start to its end, facing the way it goes,
    /// and starts over, showing the way the next wave will come. Pooled; HideAll puts every shown
    /// arrow back.
    /// </summary>
    public class PathArrow : MonoPoolObj
    {
        public static string path = "Prefab/Other/Items/PathArrow";

        private static readonly List<PathArrow> showArrows = new List<PathArrow>();

        [SerializeField] private float speed = 8f;

        private List<Vector3> points;
        private int targetIndex;

        public static void Show(List<Vector3> points)
        {
            PathArrow arrow = Mono_Singleton<PoolManager>.Instance.PopObj<PathArrow>(nameof(PathArrow), path);
            arrow.points = points;
            arrow.Restart();
        }

        public static void HideAll()
        {
            // Putting an arrow back takes it off the list, so the list is walked from a copy.
            foreach (PathArrow arrow in showArrows.ToArray())
            {
                arrow.ReleaseObj();
            }
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            showArrows.Add(this);
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            showArrows.Remove(this);
        }

        private void OnDestroy()
        {
            // An arrow shown when its scene went is gone with it.
            showArrows.Remove(this);
        }

        private void Restart()
        {
            transform.position = points[0];
            targetIndex = 1;
            FaceTarget();
        }

        private void FaceTarget()
        {
            Vector3 dir = points[targetIndex] - transform.position;
            transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
        }

        private void Update()
        {
            transform.position = Vector3.MoveTowards(transform.position, points[targetIndex], speed * Time.deltaTime);
            if (transform.position != points[targetIndex]) return;

            targetIndex++;
            if (targetIndex >= points.Count)
            {
                Restart();
                return;
            }
            FaceTarget();
        }
    }
}
