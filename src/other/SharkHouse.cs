/*
 * Spawns enemies from a shark house on configured waves. Each WaveSpawnData entry whose waveIndex
 * minus one equals the WaveChange value schedules SpawnEnemy after its waveTime. SpawnEnemy loads
 * enemyData at the spawn point on the entry's path and sends it toward target.
 */
using System.Collections.Generic;
using UnityEngine;
using Enemy;
using game.manager;

namespace other
{
    [System.Serializable]
    public class WaveSpawnData : WaveSpawn
    {
        /// <summary>
        /// Used to build the path name; for example, pathID 1 gives Path_1.
        /// </summary>
        public int pathID;
    }

    public class SharkHouse : MonoBehaviour
    {
        [SerializeField] List<WaveSpawnData> waveSpawnData;
        [SerializeField] so.EnemyData enemyData;
        [SerializeField] Transform spawn;
        [SerializeField] Transform target;

        void Awake()
        {
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange", WaveChange, false);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        void WaveChange(int wave)
        {
            foreach (var waveSpawn in waveSpawnData)
            {
                if (wave == waveSpawn.waveIndex - 1)
                {
                    // Several entries may match one wave, and each gets its own delayed spawn.
                    this.DelayExecute(waveSpawn.waveTime, () => { SpawnEnemy(waveSpawn); });
                }
            }
        }

        void SpawnEnemy(WaveSpawnData waveSpawnData)
        {
            var enemy = EnemyManager.Instance.LoadEnemy(enemyData);
            enemy.InitEnemy($"Path_{waveSpawnData.pathID}", spawn.position, 3);
            enemy.SetTarget(target.position);
        }
    }
}
