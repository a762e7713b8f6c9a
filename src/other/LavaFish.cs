/*
 * A pooled fish that travels from a start point to an end point and then turns into an enemy.
 * FishMove stores the spawn data and moves the fish, and OnComplete spawns the enemy, reports back
 * to its Level_3_4_Lava and returns the fish to the pool.
 */
using data;
using Enemy;
using item;
using tool;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class LavaFish : MonoPoolObj
    {
        private static string path = "Prefab/Other/Items/LavaFish";

        public static LavaFish Load()
        {
            return PoolManager.Instance.PopObj<LavaFish>("LavaFish", path, 1);
        }

        [SerializeField] private float speed = 0.2f;

        private Vector3 startPos;
        private Vector3 endPos;
        private Vector3 enemyPoint;
        private Vector3 targetPoint;

        private int pathId;
        [SerializeField] private so.EnemyData enemyData;
        
        private Level_3_4_Lava lava;

        public void FishMove(Level_3_4_Lava lava ,int pathId,Vector3 start, Vector3 end, Vector3 enemyPoint, Vector3 targetPoint)
        {
            this.lava = lava;
            startPos = start;
            endPos = end;
            this.pathId = pathId;
            this.enemyPoint = enemyPoint;
            this.targetPoint = targetPoint;
            transform.position = startPos;
            Transform_Extend.PointsMove(this, transform, speed, start, end, OnComplete);
        }

        private void OnComplete()
        {
            FxPlayer.PlayFx("Fx_SmallFish_Appear", endPos);
            var enemy = EnemyManager.Instance.LoadEnemy(enemyData);
            // The path name is built from the id, so pathId 2 gives Path_2; the next line then
            // moves the enemy to enemyPoint.
            enemy.InitEnemy($"Path_{pathId}", transform.position, 4);
            enemy.transform.position = enemyPoint;
            enemy.SetTarget(targetPoint);
            
            lava.Complete();

            // Released last, after the lava has been notified.
            ReleaseObj();
        }
    }
}
