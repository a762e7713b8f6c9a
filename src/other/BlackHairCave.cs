/*
 * Spawns one enemy at this object's position a set time after a chosen wave begins. Awake
 * subscribes to the scene's "WaveChange" event and OnDestroy unsubscribes. When the reported wave
 * matches, the spawn waits waveTime seconds, loads enemyData, casts the result to Map5_Blackhair
 * and starts it on pathID.
 */
using Enemy;
using game;
using game.Other;
using plug;
using UnityEngine;

namespace other
{
    public class BlackHairCave : MonoBehaviour
    {
        [SerializeField]
        private so.EnemyData enemyData;

        [SerializeField]
        private int waveIndex = 7;
        [SerializeField]
        private float waveTime = 5f;
        [SerializeField]
        private string pathID = "Path_0";

        private void Awake()
        {
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange", WaveChange);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        private void WaveChange(int wave)
        {
            // The event value is compared with waveIndex - 1, so with the default of 7 the spawn
            // is scheduled when the event reports 6.
            if (wave == waveIndex - 1)
            {
                this.DelayExecute(waveTime, BlackHairSpawn);
            }
        }

        private void BlackHairSpawn()
        {
            var enemy = EnemyManager.Instance.LoadEnemy(enemyData) as Map5_Blackhair;
            enemy.InitEnemy(pathID, transform.position, 2);
            enemy.SetTargetPos();
        }


    }

}
