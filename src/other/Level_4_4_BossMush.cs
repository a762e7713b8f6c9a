/*
 * Boss mushroom that drives the sleep mechanic of the level's big mushroom. On "WaveChange" it
 * starts its Skill animation for matching waves and spawns the titan on its wave. It also pauses
 * the timeline at the end of waves while the big mushroom still needs the player. AttackTrigger
 * fires a bullet that puts the big mushroom into Dream, and the timeline stays paused until the
 * player wakes it. On the final wave the timeline waits for a single remaining enemy, and the big
 * mushroom is then set to PreAwake.
 */
using System.Collections.Generic;
using Enemy;
using game;
using game.manager;
using timeline;
using tool;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_4_4_BossMush : Level_4_4_Mush
    {
        [SerializeField] private float Speed = 6;
        [SerializeField] private List<WaveSpawn> waveSpawn;
        [SerializeField] private WaveSpawn titanSpawn;
        [SerializeField] private WaveSpawn mushSpawn;
        [SerializeField] private Level_4_4_Mush mush_1;
        [SerializeField] private Level_4_4_Mush mush_2;
        [SerializeField] private Transform shot;
        [SerializeField] private Transform target;
        [SerializeField] private Transform bullet;
        [SerializeField] private data.FxAudioSourceClip hitClip;
        /// <summary>
        /// Set in Awake, after base.Awake.
        /// </summary>
        public static Level_4_4_BossMush Instance; 

        protected override void Awake()
        {
            base.Awake();
            Instance = this;
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange",WaveChange);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange",WaveChange);
        }

        private void WaveChange(int wave)
        {
            foreach (var spawn in waveSpawn)
            {
                // waveIndex is one ahead of the event's number: waveIndex 4 matches wave 3.
                if (wave == spawn.waveIndex-1)
                {
                    this.DelayExecute(spawn.waveTime,()=>curState = MushState.Skill);
                    // The pause check is armed at the wave change itself, not after waveTime.
                    NormalPauseTimeline(wave);
                }
            }
            if (wave == titanSpawn.waveIndex-1)
            {
                this.DelayExecute(titanSpawn.waveTime,
                    () => Level_4_4_GameShow.level_4_4_GameShow.SpawnTitan());
            }

            if (wave == mushSpawn.waveIndex-1)
            {
                FinalPauseTimeline(wave);
            }
        }
        
        
        
        private void NormalPauseTimeline(int wave)
        {
            var data = Mono_Singleton<timeline.TimelineManager>.Instance.GetCurrentWaveData(wave);
            Debug.Log(data.Duration);
            // Checks one second after the wave's timeline data ends, so Duration 12 gives a check
            // at 13 s. It pauses only if the big mushroom is asleep and resumes play as soon as it
            // leaves Dream.
            this.DelayExecute(data.Duration+1,
                () =>
                {
                    Debug.Log(Level_4_4_BigMushroom.Instance.CurState);
                    if (Level_4_4_BigMushroom.Instance.CurState == BigMushroomState.Dream)
                    {
                        TimelineManager.Pause();
                        this.WaitExecute(()=>Level_4_4_BigMushroom.Instance.CurState != BigMushroomState.Dream,TimelineManager.Play);
                    }
                });
        }
        private void FinalPauseTimeline(int wave)
        {
            var data = Mono_Singleton<timeline.TimelineManager>.Instance.GetCurrentWaveData(wave);
            Debug.Log(data.Duration);
            this.DelayExecute(data.Duration+1,
                () =>
                {
                    // On the final wave the timeline pauses whatever the mushroom's state, and the
                    // count test waits for exactly one remaining enemy.
                    TimelineManager.Pause();
                    this.WaitExecute(()=>Mono_Singleton<EnemyManager>.Instance.enemyList.Count == 1,
                        () =>
                        {
                            Level_4_4_BigMushroom.Instance.ChangeState(BigMushroomState.PreAwake);
                            // Shows the hand arrow at (-21.5, 2), the same spot AttackTrigger
                            // uses.
                            HandPoint.Instance.SetArrowWithColliderWithRota(new Vector2(-21.5f, 2f), 0, false);
                        });
                   
                });
        }
        public void GameOver()
        {
            // Sends this mushroom and both small ones away.
            curState = MushState.Leave;
            mush_1.Leave();
            mush_2.Leave();
        }

        private void AttackTrigger()
        {
            bullet.transform.position = shot.position;
            bullet.gameObject.SetActive(true);
            // The bullet travels from shot to target at Speed. On arrival it puts the big mushroom
            // into Dream and is deactivated.
            Transform_Extend.PointsMove(this,bullet, Speed,shot.position,target.position, () =>
            {
                item.FxPlayer.PlayFx("Fx_SleepFxHit",target.position);
                hitClip.PlayClip();
                Level_4_4_BigMushroom.Instance.ChangeState(BigMushroomState.Dream);
                HandPoint.Instance.SetArrowWithColliderWithRota(new Vector2(-21.5f, 2f), 0, false);
                bullet.gameObject.SetActive(false);
            });
            // Plays the fly effect at the bullet every 0.1 s, with the bullet's deactivation in
            // the arrival callback as the loop's check.
            Mono_Extend.LoopDelayExecute(this,0.1f,()=>!bullet.gameObject.activeSelf,()=>item.FxPlayer.PlayFx("Fx_SleepFxFly",this.bullet.position));
        }
        public override void AnimatorStateComplete()
        {
            // Skill and Idle_2 both fall back to Idle_1 when they finish.
            switch (curState)
            {
                case MushState.Idle_2:
                case MushState.Skill:
                    curState = MushState.Idle_1;
                    break;
            }
        }
    }
}
