using System.Collections.Generic;
using data;
using other;
using so;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// Spawns the enemies of a wave clip at the start of their path, in their formation.
    /// </summary>
    public class EnemyGenerator : Class_Singleton<EnemyGenerator>
    {
        /// <summary>
        /// The most places a line or wave formation gives.
        /// </summary>
        private const int maxLineCount = 10;

        /// <summary>
        /// Spawns the child wave's group times times, repeatInterval apart; each group is spawned
        /// its own repeatTimes + 1 times, its repeatInterval apart. The delays run on the wave
        /// timeline.
        /// </summary>
        public void SpawnEnemyByPath(int times, ChildWaveData childWaveData)
        {
            var enemyManager = Mono_Singleton<EnemyManager>.Instance;
            var spawnData = childWaveData.enemySpawnData;
            for (int i = 0; i < times; i++)
            {
                float groupTime = i * childWaveData.repeatInterval;
                for (int j = 0; j <= spawnData.repeatTimes; j++)
                {
                    enemyManager.AddSpawn(groupTime + j * spawnData.repeatInterval,
                        () => SpawnGroup(childWaveData.pathId, spawnData));
                }
            }
        }

        /// <summary>
        /// One enemy for each data at the first point of the path, heading for its second point.
        /// </summary>
        private void SpawnGroup(string pathId, EnemySpawnData spawnData)
        {
            List<Vector3> path = Mono_Singleton<PathManager>.Instance.GetPath(pathId);
            Vector2 dir = (path[0] - path[1]).normalized;
            var pos = EnemySpawnPoint(dir, spawnData.formationType, spawnData.offset, path[0]);
            for (int i = 0; i < spawnData.enemyDatas.Count && i < pos.Count; i++)
            {
                if (spawnData.enemyDatas[i] == null)
                {
                    continue;
                }
                var enemy = Mono_Singleton<EnemyManager>.Instance.LoadEnemy(spawnData.enemyDatas[i]);
                enemy.InitEnemy(pathId, pos[i], 1);
            }
        }

        /// <summary>
        /// The places of a formation around center. dir points back from the walking direction,
        /// so "behind" is along dir; places across the path are offset apart. Single is center;
        /// Triangle leads with one and has two behind; AntiTriangle leads with two and has one
        /// behind; SbyS is a line across the path, filled from the middle outward (center, one
        /// side, the other side ...); Wave is that line with every second place one step behind.
        /// </summary>
        public static List<Vector3> EnemySpawnPoint(Vector2 dir, FormationType formationType, float offset, Vector3 center)
        {
            Vector3 back = (Vector3)dir.normalized * offset;
            Vector3 side = new Vector3(-dir.normalized.y, dir.normalized.x) * offset;
            var points = new List<Vector3>();
            switch (formationType)
            {
                case FormationType.Single:
                    points.Add(center);
                    break;
                case FormationType.Triangle:
                    points.Add(center);
                    points.Add(center + back + side);
                    points.Add(center + back - side);
                    break;
                case FormationType.AntiTriangle:
                    points.Add(center + side);
                    points.Add(center - side);
                    points.Add(center + back);
                    break;
                case FormationType.SbyS:
                case FormationType.Wave:
                    for (int i = 0; i < maxLineCount; i++)
                    {
                        // 0, 1, -1, 2, -2 ...
                        int place = (i + 1) / 2 * (i % 2 == 1 ? 1 : -1);
                        var point = center + side * place;
                        if (formationType == FormationType.Wave && i % 2 == 1)
                        {
                            point += back;
                        }
                        points.Add(point);
                    }
                    break;
                default:
                    points.Add(center);
                    break;
            }
            return points;
        }
    }
}
