using System.Collections;
using data;
using Enemy;
using game;
using UnityEngine;

namespace other
{
    /// <summary>
    /// An egg a tentacle of the level 1-5 boss drops. Trigger (on landing) plays its Born
    /// animation; then it hatches its EnemySpawnData: the group of enemies in its formation, once
    /// and then repeatTimes more, repeatInterval apart, and goes back to its pool. The enemies take
    /// the path nearest the egg (a path line within pathFindRange), heading for that line's next
    /// point; with none near, each takes up the path nearest itself (InitEnemy(pos)).
    /// </summary>
    public class Level_1_5_Boss_Egg : MonoPoolObj
    {
        [SerializeField] private float pathFindRange = 3f;

        private EnemySpawnData enemySpawnData;
        private Animator animator;

        public static Level_1_5_Boss_Egg Load()
        {
            string path = "Prefab/Other/Items/Level_1_5_Boss_Egg";
            return Mono_Singleton<PoolManager>.Instance.PopObj<Level_1_5_Boss_Egg>(nameof(Level_1_5_Boss_Egg), path);
        }

        protected override void OnAwake()
        {
            animator = GetComponent<Animator>();
        }

        public override void OnPopObj()
        {
            animator.PlayAnim(AnimaHash.state_Idle);
        }

        public void SetEnemySpawnData(EnemySpawnData enemySpawnData)
        {
            this.enemySpawnData = enemySpawnData;
        }

        public void Trigger()
        {
            animator.PlayAnim(AnimaHash.state_Born, () => StartCoroutine(Hatch()));
        }

        private IEnumerator Hatch()
        {
            for (int i = 0; i <= enemySpawnData.repeatTimes; i++)
            {
                SpawnGroup();
                if (i < enemySpawnData.repeatTimes)
                {
                    yield return new WaitForSeconds(enemySpawnData.repeatInterval);
                }
            }
            ReleaseObj();
        }

        private void SpawnGroup()
        {
            NavPoint nav = Mono_Singleton<PathManager>.Instance.NextNavNear(transform.position, pathFindRange);
            // The formation's "behind" is against the way the path runs.
            Vector2 back = nav != null ? -nav.dir : Vector2.up;
            var points = EnemyGenerator.EnemySpawnPoint(back, enemySpawnData.formationType, enemySpawnData.offset, transform.position);
            for (int i = 0; i < enemySpawnData.enemyDatas.Count && i < points.Count; i++)
            {
                if (enemySpawnData.enemyDatas[i] == null) continue;
                var enemy = Mono_Singleton<EnemyManager>.Instance.LoadEnemy(enemySpawnData.enemyDatas[i]);
                if (nav != null)
                {
                    enemy.InitEnemy(nav, points[i]);
                }
                else
                {
                    enemy.InitEnemy(points[i]);
                }
            }
        }
    }
}
