/*
 * Drives the level's scripted start and end around Level_5_3_Boss. StartPlay pauses the timeline
 * and hides the panel, then one second later starts a chain of steps, each triggering the next
 * through a delay, a dialogue callback or a wait on the boss state. A WaveChange listener, added
 * in StartPlay and removed on destroy, ends stage 1 at a set wave by pausing the timeline and
 * putting the boss into Boss_Stage_1_Enter. At the end, PopCompleteUi chooses between a loss, the
 * first-clear ending and a normal settlement.
 */
using audio;
using game;
using game.manager;
using hero;
using item;
using other;
using Player;
using so;
using tower;
using timeline;
using ui;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_5_3_GameShow : Map5_GameShowController
    {
        /// <summary>
        /// Assigned in Awake before base.Awake runs; Level_5_3_Boss reaches this object through it.
        /// </summary>
        public static Level_5_3_GameShow level_5_3_GameShow;

        [SerializeField] int stage_1_waveIndex;
        [SerializeField] int stage_1_waveDelay;

        [SerializeField] public AudioClip Stage_1_Bgm;
        [SerializeField] public AudioClip Stage_2_Bgm;

        [SerializeField] Transform cameraTrans;

        public override bool LastWaveSpawn
        {
            // Setting true first restarts the timeline from the previous wave and then stores the
            // flag; setting false only stores it.
            get => lastWaveSpawn; set
            {
                if (value)
                {
                    ReSetToFont();
                }
                lastWaveSpawn = value;
            }
        }

        protected override void Awake()
        {
            level_5_3_GameShow = this;
            base.Awake();
        }

        protected override void LoadHero()
        {
            BaseHero.Load(ResourcesDataManager.GetHeroData("Hero_SuperPani"));
            // Logs an empty string if the loaded hero has no name.
            Debug.Log(BaseHero.Hero.data.Name ?? "");
        }

        private int stepIndex;
        public override void StartPlay()
        {
            GameManager.ChangeGameState(GameState.Play);
            TimelineManager.Pause();

            stepIndex = 0;

            LayerPanel.Instance.GamePanelHide();
            Ui_InputAction.Instance.Enable(true);

            //進入對話
            Mono_Extend.DelayExecute(this, 1f, () =>
            {
                Dialog_Panel.Load();
                SingletonPanel<Dialog_Panel>.Instance.LoadDialogs(DialogType.Level_5_3);
                Step_1_0_Start();
            });

            //輸入禁止直到 波次結束
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange", WaveChange);
        }

        public override void PlayBgm()
        {
            AudioManager.Instance.FadeInBgm(Stage_1_Bgm);
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        protected override void OnMonoDestroy()
        {
            base.OnMonoDestroy();
            // Removes the listener added in StartPlay, so the event center no longer calls into a
            // destroyed object.
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        private void WaveChange(int wave)
        {
            // Reacts to the wave before stage_1_waveIndex, e.g. 5 matches wave 4. After that
            // wave's duration plus 0.5 s, the timeline pauses only if it is still on wave 4.
            // Separately, after stage_1_waveDelay seconds, the boss enters stage 1.
            if (wave == stage_1_waveIndex - 1)
            {
                Mono_Extend.DelayExecute(this, TimelineManager.Instance.GetCurrentWaveData().Duration + 0.5f, () =>
                {
                    if (TimelineManager.Instance.CurWave == stage_1_waveIndex - 1)
                        TimelineManager.Pause();
                });

                //第一次血量歸零
                Mono_Extend.DelayExecute(this, stage_1_waveDelay, Step_2_0_Start);
            }        
        }

        //圖文教學 遊戲性教學
        private void EnterStep()
        {
            // The counter only feeds the log line; Step_1_0_Start logs "Step_1_Start".
            stepIndex++;
            Debug.Log($"Step_{stepIndex}_Start");
        }

        private void Step_1_0_Start()
        {
            EnterStep();

            Mono_Extend.DelayExecute(this, 1f, () =>
            {
                CameraManager.Instance.CameraFocus(cameraTrans, 6f, 2f);
            });

            Mono_Extend.DelayExecute(this, 3f, () =>
            {
                Ui_InputAction.Instance.Enable(true);
                Level_5_3_Boss.Instance.ChangeState(Level_5_3_BossState.Boss_Stage_0_Enter);
                // Boss_Stage_0_Enter completes into Boss_Stage_0_Idle, so this waits for the
                // entrance clip to end before the first dialogue step.
                Mono_Extend.WaitExecute(this, () => { return Level_5_3_Boss.Instance.curState == Level_5_3_BossState.Boss_Stage_0_Idle; },
                    () => { Step_1_1_Start(); });
            });
        }

        //大矮人 出現，喊話
        private void Step_1_1_Start()
        {
            EnterStep();
            SingletonPanel<Dialog_Panel>.Instance.UpdateDialogue(0, Step_1_2_Start);
        }

        private void Step_1_2_Start()
        {
            EnterStep();
            // The next dialogue line is set at the end of the frame rather than inside the
            // callback that started this step.
            Mono_Extend.FrameEndExecute(this, () =>
            {
                SingletonPanel<Dialog_Panel>.Instance.UpdateDialogue(1, Step_1_3_Start);
            });
        }

        private void Step_1_3_Start()
        {
            EnterStep();
            Mono_Extend.FrameEndExecute(this, () =>
            {
                SingletonPanel<Dialog_Panel>.Instance.DialogueComplete(2, Step_1_4_Start);

            });
        }

        private void Step_1_4_Start()
        {
            EnterStep();
            Mono_Extend.DelayExecute(this, 1f, () =>
            {
                //將 小矮人 拉到 棋盤的位置
                Level_5_3_Boss.Instance.ChangeState(Level_5_3_BossState.Boss_Stage_0_Grab);
                // Grab also completes into Boss_Stage_0_Idle, and that is when the hero object
                // becomes visible.
                Mono_Extend.WaitExecute(this, () => { return Level_5_3_Boss.Instance.curState == Level_5_3_BossState.Boss_Stage_0_Idle; },
                    () => { Step_1_5_Start(); });
            });
        }

        //桿子拔出，主角出現
        private void Step_1_5_Start()
        {
            EnterStep();
            CameraManager.Instance.ResetCameraToPlayer(2f);
            Mono_Extend.DelayExecute(this, 2f, () =>
            {
                // After the 2 second camera return, the player changes state, the panel appears
                // without the hero, and path flags are shown.
                PlayerController.Instance.ChangeState(PlayerState.Disrespect);
                LayerPanel.Instance.GamePanelShowWithoutHero();
                TimelineManager.Instance.PathFlagShow();
            });
        }

        //桿子被拔出
        private void TempShow()
        {
            Mono_Extend.DelayExecute(this, 3f, Step_2_0_Start);
        }

        //第一次血量歸零
        private void Step_2_0_Start()
        {
            EnterStep();
            // The completion of Boss_Stage_1_Enter spawns the first boss form.
            Level_5_3_Boss.Instance.ChangeState(Level_5_3_BossState.Boss_Stage_1_Enter);
        }

        private void ReSetToFont()
        {
            TimelineManager.Instance.StartFormPreviousWave();
        }

        public void PauseOnThisWave()
        {
            AudioManager.Instance.FadeOutBgm(1f);
            // Fades the music over 1 s, moves the timeline to stage_1_waveIndex, jumps to the
            // closest clip and holds it paused.
            TimelineManager.Instance.StartFormTargetWave(stage_1_waveIndex, 1f);
            TimelineManager.FindClosestClipJump();
            TimelineManager.Pause();
        }

        public void PlayStage_2_Bgm()
        {
            AudioManager.Instance.FadeInBgm(Stage_2_Bgm);
        }

        /// <summary>
        /// 統一配置關卡結束以及結結算介面
        /// </summary>
        protected override void PopCompleteUi()
        {
            AudioManager.Instance.FadeOutBgm(2f);
                // The loss is checked first, so a run with core HP at or below zero never reaches
                // the first-clear ending; the loss settles after 1 s.
                if (CoreManager.Instance.curHp <= 0)
                {
                    Mono_Extend.DelayExecute(this, 1f,()=>
                    {
                        GameManager.Instance.LevelComplete(SettlementType.Lose);
                    });
                    // 結算失敗
                    return;
                }

                // A first clear makes no settlement here; FirstPass starts the boss's ending state
                // instead.
                if (GameManager.IsFirstPass)
                {
                    FirstPass();
                    return;
                }

            Mono_Extend.DelayExecute(this, 3f, () =>
            {
                // Other clears settle after 3 s: perfect victory if the core is still at full HP,
                // victory otherwise.
                if (CoreManager.Instance.isMaxHp)
                {
                    GameManager.Instance.LevelComplete(SettlementType.PerfectVictory);
                    // 結算 pv
                    return;
                }

                GameManager.Instance.LevelComplete(SettlementType.Victory);
                // 結算勝利
            });
        }

        private void FirstPass()
        {
            LayerPanel.Instance.GamePanelHide();
            Ui_InputAction.Instance.Enable(true);
            // Input stays on, but confirm and cancel are turned off during the ending.
            Ui_InputAction.Instance.EnableConfirmAndCancel(false);

            Level_Audio_Level_5_3.Instance.Level_5_3_BossShow_End_GoldenEgg_Fx.PlayClip();

            // When the Boss_Stage_5_Enter clip completes, the boss loads the ending panel and
            // starts it.
            Level_5_3_Boss.Instance.ChangeState(Level_5_3_BossState.Boss_Stage_5_Enter);
        }

        public override void LevelPassed()
        {
            // Unlocks an achievement when the level is passed.
            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_41);
        }
    }
}
