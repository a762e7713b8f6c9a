using plug;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// The rabbit that runs out of its cave (RabbitCave): it moves with RabbitMove (no control
    /// effect or speed change holds it) and first runs from the cave mouth onto its path.
    /// </summary>
    public class Rabbit : InfantryEnemy
    {
        protected override void SetEnemyMove()
        {
            enemyMoveable = new RabbitMove(TempParameter.moveableParameter, this);
        }

        /// <summary>
        /// Runs straight to the point distance along its path from path point index, then walks the
        /// path on from the segment that point lies on. For (1, 3): 3 units past point 1.
        /// </summary>
        public void SetTargetPos(int index, float distance)
        {
            int segment = Mathf.Clamp(index, 0, WayPoints.Count - 2);
            Vector3 pos = WayPoints[segment];
            float left = distance;
            while (segment < WayPoints.Count - 2 && Vector3.Distance(pos, WayPoints[segment + 1]) < left)
            {
                left -= Vector3.Distance(pos, WayPoints[segment + 1]);
                pos = WayPoints[segment + 1];
                segment++;
            }
            curIndex = segment;
            SetTarget(Vector3.MoveTowards(pos, WayPoints[segment + 1], left));
        }
    }
}
