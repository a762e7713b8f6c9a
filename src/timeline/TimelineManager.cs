/*
 * Runs a level's enemy waves on a single PlayableDirector. LoadTimeline must come first: it
 * assigns the level's timeline, records the marker times per wave and the SpawnEnemy clips, and
 * resets to wave 0 in the Prepare state. StartWaitingWave picks the nearest spawn clip ahead and
 * waits until the director reaches it or advandeEnterWave is set. WaveSpawn then pays coins,
 * raises scene events and jumps the director to the clip start. The Start methods move the
 * director to a marker and play, but Play is blocked once LastMarkPassed sets completed.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;

using Enemy;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace timeline
{
    /// <summary>
    /// <para>
    /// 时间轴管理器(加载关卡波次时间序列)
    /// </para>
    /// <para>
    /// 目前只有一个PlayableDirector,加载所有的波次
    /// </para>
    /// </summary>
    public class TimelineManager : other.KeepMonoSingleton<TimelineManager>
    {
        /// <summary>
        /// 当前波次的进度
        /// </summary>
        public int CurWave;

        /// <summary>
        /// 波数
        /// </summary>
        public int WaveCount => totalWaveData.parentWaves.Count;

        #region Field

        /// <summary>
        /// Fetched lazily through currentDirector.
        /// </summary>
        PlayableDirector                  _currentDirector;
        /// <summary>
        /// The start times of these clips are the wave start points.
        /// </summary>
        List<TimelineClip>                enemySpawnClipList;
        /// <summary>
        /// Marker times in track order, indexed by wave number.
        /// </summary>
        List<float>                       markTimeList;
        /// <summary>
        /// While true, any pending wave wait ends at once; WaveSpawn clears it.
        /// </summary>
        bool                              advandeEnterWave;
        so.TotalWaveData                  totalWaveData;
        /// <summary>
        /// Invoked with CurWave when a wave wait begins. It is replaced on each LoadTimeline, so
        /// listeners must be added after loading.
        /// </summary>
        public UnityEvent<int>              TimelineWaveEvent;
        /// <summary>
        /// Once true, Play does nothing.
        /// </summary>
        bool completed;
        
        public PlayableDirector currentDirector
        {
            get
            {
                if (_currentDirector == null)
                {
                    // Whenever the director has to be fetched, the early-entry flag is set as
                    // well.
                    advandeEnterWave = true;
                    _currentDirector = GetComponent<PlayableDirector>();
                }
                return _currentDirector;
            }
        }

        /// <summary>
        /// Timeline 的时间
        /// </summary>
        public double currentDirectorTime
        {
            get => currentDirector.time;
            set
            {
                currentDirector.time = value;
                // Every time change is reported to EnemyManager.
                other.Mono_Singleton<EnemyManager>.Instance.UpdateTime();
            }
        }

        public LevelState levelState { get; private set; }

        #endregion

        #region 加载

        protected override void Init() {
            advandeEnterWave = true;
        }

        /// <summary>
        /// 加载timeline
        /// </summary>
        /// <param name="levelScript"></param>
        public void LoadTimeline(data.LevelScriptObj levelScript)
        {
            TimelineWaveEvent = new UnityEvent<int>();
            TimelineAsset timelineAsset = levelScript.SpawnEnemyTimeline;
            totalWaveData       = levelScript.LevelWaveData;
            currentDirector.playableAsset = timelineAsset;
            Dictionary<string, TrackAsset> trackDictionary = new Dictionary<string, TrackAsset>();
            enemySpawnClipList = new List<TimelineClip>();
            //到达的时间
            markTimeList       = new List<float>();
            // Only root tracks are scanned, so tracks nested in groups are ignored.
            foreach (TrackAsset trackAsset in timelineAsset.GetRootTracks())
            {
                if (trackAsset is MarkerTrack markerTrack)
                {
                    foreach (var imarker in trackAsset.GetMarkers())
                    {
                        // Markers from every marker track are appended in enumeration order, so
                        // the list is in time order only if the markers are.
                        markTimeList.Add((float)imarker.time);
                    }
                }
                else if(trackAsset is SpawnEnemyTrack SpawnTrack)
                {
                    // Only the first spawn track with a given name is used.
                    if(!trackDictionary.ContainsKey(trackAsset.name))
                    {
                        trackDictionary.Add(trackAsset.name, trackAsset);

                        foreach (var clip in SpawnTrack.GetClips())
                        {
                            if(clip.asset is SpawnEnemyClipAsset)
                            {
                                enemySpawnClipList.Add(clip);
                            }
                        }
                    }
                }
            }
            completed = false;
            CurWave           = 0;
            levelState      = LevelState.Prepare;
            //进度更新
            ui.SingletonPanel<ui.GameUi_GameDataPanel>.Instance.DataComplete();
        }

        public void PathFlagShow()
        {
            ui.WaveFlag.Show(totalWaveData.parentWaves[CurWave]);
        }

        /// <summary>
        /// 开始等待波次
        /// </summary>
        public void StartWaitingWave(int waveIndex, int baseCoin, int extraCoin)
        {
            CurWave = waveIndex;

            // Clears completed so Play works again, and marks that the last wave has not spawned.
            other.Mono_Singleton<GameShowController>.Instance.LastWaveSpawn = false;
            completed                       = false;

            CheckWaitWave();
            
            
            game.manager.CoinManager.Instance.RegistCoin(baseCoin, extraCoin);
            // If no spawn clip starts at or after the current time, nothing waits and
            // TimelineWaveEvent is not raised.
            var nearestMarkClip = FindClosestClip();
            if (nearestMarkClip is TimelineClip markClip)
            {
                TimelineWaveEvent.Invoke(CurWave);
                //开始等待波次
                this.WaitForWaveSpawn(this.currentDirectorTime, markClip.start);
            }
        }

        /// <summary>
        /// Timeline触发
        /// </summary>
        public void LastMarkPassed()
        {
            // Play stays blocked until StartFormPreviousWave or StartWaitingWave clears this flag.
            completed = true;
            other.Mono_Singleton<GameShowController>.Instance.LastWaveSpawn = true;
        }

        /// <summary>
        /// 波次前进
        /// </summary>
        public void StartFormPreviousWave()
        {
            completed = false;
            // Restarts 0.1 past the current wave's marker; completed is cleared first so Play is
            // not blocked. markTimeList must have an entry for CurWave.
            var Mark = markTimeList[CurWave];
            currentDirectorTime = Mark + 0.1f;
            Play();
        }
        
        /// <summary>
        /// 波次前进
        /// </summary>
        public void StartFormTargetWave(int index, float extraTime = 1f)
        {
            var Mark = markTimeList[index];
            // Starts extraTime before the marker, 1 by default, so marker 30 gives 29. completed
            // is left as it is, so Play is skipped when it is set.
            currentDirectorTime = Mark - extraTime;
            Play();
        }

        /// <summary>
        /// 波次开始
        /// </summary>
        public void StartFormNextWave()
        {
            // On the last wave the director is not moved.
            if(CurWave == WaveCount - 1)
            {
                Debug.LogError("已经是最后一波了");
                return;
            }
            //从下一波开始
            var Mark = markTimeList[CurWave+1];
            // Example: markers 0, 30, 60 with CurWave 1 give 60.1. CurWave itself is not changed
            // here.
            currentDirectorTime = Mark + 0.1f;
            Play();
        }
        
        /// <summary>
        /// 波次持续时间
        /// </summary>
        public float TargetWaveDuration(int index)
        {
            // Icon wait plus duration plus 1: icon wait 3 and duration 20 give 24.
            // FirstWaveDuration leaves out the icon wait.
            return so.SingletonSo<data.GameSetting>.Instance.IconWaitTime + totalWaveData.parentWaves[index].Duration + 1;
        }
        
        /// <summary>
        /// 波次持续时间
        /// </summary>
        public float FirstWaveDuration(int index)
        {
            return totalWaveData.parentWaves[index].Duration + 1;
        }
        
        /// <summary>
        /// 初始波次前
        /// </summary>
        private void CheckWaitWave()
        {
            // The first wave shows no path flag.
            if(CurWave == 0) return;
            
            PathFlagShow();
        }
        

        /// <summary>
        /// 等待波次出现
        /// </summary>
        private void WaitForWaveSpawn(double waveEnterTime, double waveStartTime)
        {
            // The first wave keeps its current state, which is Prepare after loading.
            if(CurWave != 0)
            {
                levelState = LevelState.Wait;
            } 
            
            // The wait ends when the director reaches the clip start or early entry is requested;
            // WaveSpawn then receives both times.
            Mono_Extend.WaitExecute(this, () => currentDirectorTime >= waveStartTime || advandeEnterWave,
                () => { WaveSpawn(waveEnterTime, waveStartTime); });
        }

        /// <summary>
        /// 波次开始
        /// </summary>
        private void WaveSpawn(double waveEnterTime, double waveStartTime)
        {
            // After game over nothing is paid and the state stays as it was.
            if(game.manager.GameManager.GameState == game.manager.GameState.Over)
            {
                return;
            }
            
            levelState = LevelState.Spawn;
            float CommonWaveBonusCount;
            // The bonus ratio is how early the wave was entered relative to the wait: enter 10,
            // start 40, current 25 gives 15 / 30 = 0.5. Reaching the start normally gives 0.
            if (currentDirectorTime < waveStartTime)
            {
                var waveDuration = waveStartTime - waveEnterTime;
                //你比波次开始快了多少
                var fasterTime = waveStartTime - currentDirectorTime;

                //波币比例
                CommonWaveBonusCount = (float)(fasterTime / waveDuration);

                so.SingletonSo<data.GameSetting>.Instance.supportTalentTreeData.CheckTalent_1_1(fasterTime);
            }
            else
            {
                CommonWaveBonusCount = 0;
            }
            
            // Every wave pays its own RedundantCoin.
            game.manager.CoinManager.Instance.AddCoin(totalWaveData.parentWaves[CurWave].RedundantCoin);
            
            // From the second wave on, the previous wave's WaveCoinCount is paid, except on the
            // last wave, which raises FinalWave instead.
            if (CurWave != 0)
            {
                if (CurWave == WaveCount - 1)
                {
                    BaseEvent<SceneEventCenter>.Instance.EventTrigger("FinalWave");
                }
                else
                {
                    game.manager.CoinManager.Instance.AddCoin(totalWaveData.parentWaves[CurWave - 1].WaveCoinCount);
                }
            }

            //进度更新
            other.Mono_Singleton<game.manager.Game_UiManager>.Instance.ShowWave(CurWave + 1, WaveCount);
            
            // The UI above gets a 1-based wave number; this event gets the 0-based CurWave.
            BaseEvent<SceneEventCenter>.Instance.EventTrigger("WaveChange", CurWave);
            // Cleared before the time jump, so the next wave waits again until something sets the
            // flag.
            advandeEnterWave   = false;
            
            // Moves the director to the wave start, skipping any remaining wait; the setter also
            // updates EnemyManager.
            currentDirectorTime = waveStartTime;
            game.manager.CoinManager.Instance.AddWaveCoin(CommonWaveBonusCount);
            
            BaseEvent<SceneEventCenter>.Instance.EventTrigger("HideFlag");
            game.Other.PathArrow.HideAll();
            
            game.Detail.DetailManager.CursorHoverClick = false;
            
            so.SingletonSo<data.AudioFxSo>.Instance.ChuBingIconClickFx.PlayClip();
            ui.SingletonPanel<ui.FlagBubblePanel>.Instance.Hide();
        }
        
        public static void FindClosestClipJump()
        {
            var direcotr = other.Mono_Singleton<TimelineManager>.Instance;
            // Makes the wait condition in WaitForWaveSpawn true, ending any pending wave wait.
            direcotr.advandeEnterWave = true;
        }

        /// <summary>
        /// 找到波次来临前最近的
        /// </summary>
        /// <returns></returns>
        private TimelineClip FindClosestClip()
        {
            TimelineClip result       = null;
            double       resultOffset = Double.MaxValue;

            var curTime = currentDirectorTime;
            foreach (var markClip in enemySpawnClipList)
            {
                // Only clips starting at or after now count. The smallest offset wins, and on a
                // tie the first clip in the list is kept. Example: now 12 with starts 10, 20 and
                // 15 gives 15.
                if (currentDirectorTime <= markClip.start)
                {
                    var offset = markClip.start - curTime;
                    if (resultOffset > offset)
                    {
                        result       = markClip;
                        resultOffset = offset;
                    }
                }
            }

            return result;
        }

        #endregion

        #region 波次信息

        public int GetCurrentWaveEnemyCount(int wave)
        {
            // wave is 0-based and must be within parentWaves.
            return totalWaveData.parentWaves[wave].EnemyCount;
        }

        public so.ParentWave GetCurrentWaveData(int wave)
        {
            return totalWaveData.parentWaves[wave];
        }
        
        public so.ParentWave GetCurrentWaveData()
        {
            return totalWaveData.parentWaves[CurWave];
        }
        
        #endregion

        #region 静态方法

        /// <summary>
        /// 开启时间轴
        /// </summary>
        public static void Play()
        {
            // Does nothing after LastMarkPassed until a method clears completed.
            if (other.Mono_Singleton<TimelineManager>.Instance.completed) return;
            other.Mono_Singleton<TimelineManager>.Instance.currentDirector.Play();
        }

        /// <summary>
        /// 暂停时间轴
        /// </summary>
        public static void Pause()
        {
            // Pause is not gated by completed.
            other.Mono_Singleton<TimelineManager>.Instance.currentDirector.Pause();
        }

        #endregion
    }


}
