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
    /// point; with none near they stand where they hatch.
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
            NavPoint nav = FindNextNav();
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

        /// <summary>
        /// The point ahead on the path line nearest the egg, or null when no path line is within
        /// pathFindRange.
        /// </summary>
        private NavPoint FindNextNav()
        {
            Vector3 pos = transform.position;
            LevelPathLine closest = null;
            float closestDis = float.MaxValue;
            foreach (var col in Physics2D.OverlapCircleAll(pos, pathFindRange, LayerMask.GetMask("Path")))
            {
                var line = col.GetComponent<LevelPathLine>();
                if (line == null) continue;
                var points = Mono_Singleton<PathManager>.Instance.GetPath(line.pathName);
                float dis = DisToSegment(pos, points[line.StartIndex], points[line.StartIndex + 1]);
                if (dis < closestDis)
                {
                    closestDis = dis;
                    closest = line;
                }
            }
            return closest == null ? null : closest.GetTargetNavPoint();
        }

        private static float DisToSegment(Vector3 pos, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float t = ab.sqrMagnitude <= 0 ? 0 : Mathf.Clamp01(Vector3.Dot(pos - a, ab) / ab.sqrMagnitude);
            return Vector2.Distance(pos, a + ab * t);
        }
    }
}
