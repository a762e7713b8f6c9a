/*
 * Spawns one rabbit enemy from a cave on a set wave. When WaveChange reports waveIndex minus one,
 * RabbitSpawn is scheduled after waveTime and shows the Rabbit child. At 2.1 seconds it starts the
 * Fx_Rabbit follow effect at EnemyPos; at 4 seconds it hides the child, creates the enemy at
 * EnemyPos and releases the effect.
 */
using item;
using UnityEngine;
using DG.Tweening;
using Enemy;

namespace other
{
    public class RabbitCave : MonoBehaviour
    {
        [SerializeField] private int waveIndex = 7;
        [SerializeField] private float waveTime = 5;
        [SerializeField] private string pathID = "Path_3";
        [SerializeField] private so.EnemyData enemyData;
        Transform rabbit;
        Transform enemyPos;
        FollowFxPlayer rabbitFxPlayer;

        void Awake()
        {
            enemyPos = transform.Find("EnemyPos");
            rabbit = transform.Find("Rabbit");
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange", WaveChange, false);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        void WaveChange(int wave)
        {
            // With the default waveIndex 7, this fires when WaveChange reports 6.
            if (wave == waveIndex - 1)
            {
                this.DelayExecute(waveTime, RabbitSpawn);
            }
        }

        void RabbitSpawn()
        {
            rabbit.gameObject.SetActive(true);
            // The 4 second InitRabbitSpawn depends on the 2.1 second PlayFx having already set
            // rabbitFxPlayer, which it releases.
            this.DelayExecute(4f, InitRabbitSpawn);
            this.DelayExecute(2.1f, PlayFx);
        }

        void InitRabbitSpawn()
        {
            rabbit.gameObject.SetActive(false);
            // enemyData must load a Rabbit; otherwise the as cast yields null.
            Rabbit enemy = EnemyManager.Instance.LoadEnemy(enemyData) as Rabbit;
            enemy.InitEnemy(pathID, transform.position, 1);
            enemy.transform.position = enemyPos.position;
            enemy.SetTargetPos(1, 3);

            rabbitFxPlayer.ReleaseObj();
        }

        void PlayFx()
        {
            rabbitFxPlayer = FollowFxPlayer.PlayFollowFx("Fx_Rabbit", enemyPos.transform, Vector3.zero, false);
        }
    }
}
