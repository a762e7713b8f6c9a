/*
 * Holds settings for scattering mushrooms inside a circle, and a helper that picks a random point
 * in that circle away from existing children.
 */
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class RandomMushroomArea : MonoBehaviour
    {
        [SerializeField]
        private float minDistance = 0.2f;
        [SerializeField]
        private float radius = 1;
        [SerializeField]
        private Vector2Int mushroomCount = new Vector2Int(5, 10);
        [SerializeField]
        private List<GameObject> mushrooms = new List<GameObject>();

        private void PlantMushroom()
        {
        }

        /// <summary>
        /// Samples a point within radius of this object and calls itself again until no child is
        /// closer than minDis. Each rejected sample adds one level of recursion.
        /// </summary>
        private Vector3 GetPos(float minDis)
        {
            // insideUnitCircle has z 0, so the point stays at this object's depth and varies only
            // in x and y.
            var randomPos = transform.position + (Vector3)Random.insideUnitCircle * radius;
            bool isCan = true;
            for (int i = 0; i < transform.childCount; i++)
            {
                var go = transform.GetChild(i);
                if (Vector3.Distance(go.position, randomPos) < minDis)
                {
                    isCan = false;
                    break;
                }
            }
            if (isCan)
            {
                return randomPos;
            }
            return GetPos(minDis);
        }
    }
}
