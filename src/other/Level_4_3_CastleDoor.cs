/*
 * Spawns extra enemy bursts from a castle door. On each "WaveChange" event it finds the
 * CastleSpawn entries tied to that wave and waits each entry's waveTime. It then opens the door
 * once, with sound and animation, and schedules the entry's timed bursts at the spawn point. The
 * spawned enemies are sent along a numbered path toward traget.
 */
using System.Collections.Generic;
using data;
using DG.Tweening;
using Enemy;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_4_3_CastleDoor : MonoBehaviour
    {

        [SerializeField] private List<CastleSpawn> CastleSpawn = new List<CastleSpawn>();
        [SerializeField] private int pathId;
        [SerializeField] private int next;
        [SerializeField] private Transform traget;
        [SerializeField] private Transform spawn;
        [SerializeField] private Animator animator;
        /// <summary>
        /// Set on the first spawn and never cleared, so the door sound and open animation play only
        /// once.
        /// </summary>
        private bool opened;
        /// <summary>
        /// Unit vector from traget toward spawn, fixed in Awake and used to lay out formations.
        /// </summary>
        private Vector2 dir;
        
        
        
        private void Awake()
        {
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange",WaveChange);
            opened = false;
            dir = (spawn.position - traget.position).normalized;
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange",WaveChange);
        }

        private void WaveChange(int wave)
        {
            // Inside this loop, spawn is the list entry, which hides the Transform field of the
            // same name.
            foreach (var spawn in CastleSpawn)
            {
                // waveIndex is one ahead of the event's number: an entry with waveIndex 3 fires
                // when wave 2 is announced.
                if (wave == spawn.waveIndex-1)
                {
                    Debug.Log($"WaveChange: {wave} - {spawn.waveIndex}");
                    Mono_Extend.DelayExecute(this,spawn.waveTime
                        ,()=>
                        {
                            if (!opened)
                            {
                                Level_Audio_Level_4_3.Instance.Level_4_3_Door_Fx.PlayClip();
                                animator.Play(game.AnimaHash.state_Open);
                                opened = true;
                            }
                            CheckLevelScrip(spawn.childWaveData);
                        });
                }
            }
        }

        private void CheckLevelScrip(ChildWaveData childWaveData)
        {
            var wavelevetStartTime = 0f + childWaveData.startTime;
            // Runs repeatTimes + 1 times because of <=. With startTime 1, repeatTimes 2 and
            // repeatInterval 4, bursts start 1, 5 and 9 s after the door opens.
            for (var i = 0; i <= childWaveData.repeatTimes; i++)
            {
                AddClildRepeatClip(wavelevetStartTime + i * childWaveData.repeatInterval, childWaveData.enemySpawnData);
            }
        }
        private void AddClildRepeatClip(float waveStartTime, EnemySpawnData enemySpawnData)
        {
            // This also runs repeatTimes + 1 times, each spawn offset by repeatInterval from the
            // burst start. Every delay counts from the moment it is scheduled.
            for (var i = 0; i <= enemySpawnData.repeatTimes; i++)
            {
                var time = waveStartTime + i * enemySpawnData.repeatInterval;
                Mono_Extend.DelayExecute(this,time,
                    () =>
                    {
                        // One position per enemy is expected, since pos[j] is read for every entry
                        // of enemyDatas.
                        var pos = EnemyGenerator.EnemySpawnPoint(dir, enemySpawnData.formationType, enemySpawnData.offset,spawn.position);
                        for (int j = 0; j < enemySpawnData.enemyDatas.Count; j++)
                        {
                            var enemy =
                                Mono_Singleton<EnemyManager>.Instance.LoadEnemy(enemySpawnData.enemyDatas[j]);
                            // The path name is "Path_" plus pathId, for example "Path_2", and next
                            // is passed through unchanged.
                            enemy.InitEnemy("Path_"+pathId,pos[j],next);
                            enemy.SetTarget(traget.position);
                            enemy.buffable.AddUnstackableBuff<buff.Buff_EnemySpawnHide>(enemy).StartBuff();
                        }
                    });
            }
        }
    }

    [System.Serializable]
    public class CastleSpawn : WaveSpawn
    {
        /// <summary>
        /// Timing and enemy layout of the bursts this entry schedules once its wave's waveTime has
        /// passed.
        /// </summary>
        public ChildWaveData childWaveData;
    }
}
