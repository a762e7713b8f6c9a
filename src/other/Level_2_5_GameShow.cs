/*
 * Runs the Level 2-5 boss fight. The intro chain goes StartPlay → StartStep_1, where the player
 * turns right, left and right over 3.5 s. Next is MaskShow, where the boss enters behind the
 * curtain; then BossEnterComplete; then PlayerMove, which enables input and the Play state. Wave
 * changes arrive through the "WaveChange" event: wave 0 starts a looping random boss move, and
 * each FightState whose waveIndex − 1 equals the wave pauses the timeline for dance input.
 * InputComplete resumes it. The final wave instead walks the boss through its Final states to
 * GameOver, and isLockGameOver gates IsGameOver until the GameOver animation finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Enemy;
using game.manager;
using game.Other;
using item;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using timeline;
using ui;
using Loop = so.Loop;
using Random = UnityEngine.Random;

namespace other
{
    public class Level_2_5_GameShow : GameShowController, IAnimatorController, IPlug
    {
        [SerializeField] private float fightDelayTime = 50;
        /// <summary>
        /// The last wave, compared against the one-based FightState.waveIndex. It selects the Final
        /// boss states instead of the normal hit and attack states.
        /// </summary>
        private readonly static int finalWave = 12;

        /// <summary>
        /// Set true in Awake and cleared only when the GameOver animation completes. While true,
        /// IsGameOver depends solely on GameState.Over.
        /// </summary>
        public bool isLockGameOver;

        [SerializeField] protected Level_2_5_Boss boss;
        [SerializeField] protected DanceArea danceArea;

        /// <summary>
        /// Casts the shared GameShowController singleton. The result is null if that controller is
        /// not this class or a subclass such as the challenge variant.
        /// </summary>
        public static Level_2_5_GameShow Map2_Instance => Mono_Singleton<GameShowController>.Instance as Level_2_5_GameShow;
        public FightState CurrentFightState { get; set; }

        // danceMachine 通过 Press输入值， 其他攻击
        [SerializeField] protected List<FightState> danceMachinePresses;
        /// <summary>
        /// The fixed pool of five boss moves. It is never popped directly.
        /// </summary>
        private Stack<Level_2_5_BossState> normalFight = new Stack<Level_2_5_BossState>();
        /// <summary>
        /// The stack RandomFight draws from. It starts empty and is refilled from
        /// normalFight.ShuffleItem whenever it runs out.
        /// </summary>
        private Stack<Level_2_5_BossState> randomFight = new Stack<Level_2_5_BossState>();

        private Level_1_5_Controller_AnimController animController;

        protected Level_1_5_State curState
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }

        protected override void Awake()
        {
            base.Awake();
            isLockGameOver = true;
            
            animController = new Level_1_5_Controller_AnimController(this);
            curState = Level_1_5_State.Inactive;

            // The last push, Together_Attack, ends on top of the stack.
            normalFight.Push(Level_2_5_BossState.Hit_Boss);
            normalFight.Push(Level_2_5_BossState.Hit_Hero);
            normalFight.Push(Level_2_5_BossState.Boss_Attack);
            normalFight.Push(Level_2_5_BossState.Hero_Attack);
            normalFight.Push(Level_2_5_BossState.Together_Attack);
                        
            // Paired with the RemoveListener in OnMonoDestroy, so a destroyed controller is no
            // longer called on wave changes.
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange", WaveChange);
        }

        protected override void OnMonoDestroy()
        {
            base.OnMonoDestroy();
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        private void RandomFight()
        {
            // The callback is scheduled on danceArea with fightDelayTime (50 by default). Every
            // caller stops danceArea's coroutines before calling this.
            danceArea.LoopDelayExecute(fightDelayTime, () =>
            {
                // 冲锋姿势不会随机
                if (danceArea.curState != DanceAreaState.Inactive)
                {
                    return;
                }

                // An empty stack is refilled here, so the first draw after Awake also refills.
                if (randomFight.Count == 0)
                {
                    randomFight = normalFight.ShuffleItem();
                }

                boss.SetState(randomFight.Pop());
            }); 
        }    

        protected virtual void WaveChange(int wave)
        {
            // Wave 0 opens the fight: a joint attack, a fresh random-move loop and the charge
            // loop.
            if (wave == 0)
            {
                boss.SetState(Level_2_5_BossState.Together_Attack);
                danceArea.StopAllCoroutines();
                RandomFight();
                danceArea.LoopCharge();
            }
            // Each entry whose waveIndex matches schedules its own dance. Example: waveIndex 3
            // fires on wave 2. If two entries share an index, CurrentFightState ends up as the
            // last one.
            foreach (var danceMachinePress in danceMachinePresses)
            {
                if (danceMachinePress.waveIndex - 1 == wave)
                {
                    CurrentFightState = danceMachinePress;
                    // Looked up with the zero-based wave, so the delays below are measured from
                    // this wave's own duration.
                    var wave1 = Mono_Singleton<TimelineManager>.Instance.GetCurrentWaveData(wave);
                    if (danceMachinePress.waveIndex != finalWave)
                    {
                        // A normal wave waits its duration plus 0.5 s before the dance starts.
                        this.DelayExecute(wave1.Duration + 0.5f, () =>
                        {
                            danceArea.StopAllCoroutines();
                            StartDance(danceMachinePress);
                        });
                    }
                    // 大结局情况
                    else
                    {
                        // The final wave waits 0.5 s less than its duration and then until no
                        // enemies remain. After that comes Final_1, and the dance starts 6 s
                        // later.
                        this.DelayExecute(wave1.Duration - 0.5f, () =>
                        {
                            this.WaitExecute(() => !Mono_Singleton<Enemy.EnemyManager>.Instance.HadEnemy, () =>
                            {
                                danceArea.StopAllCoroutines();
                                boss.SetState(Level_2_5_BossState.Final_1);
                                this.DelayExecute(6f, () =>
                                {
                                    StartDance(danceMachinePress);
                                });
                            });
                        });
                    }
                }
            }
        }

        private void StartDance(FightState danceMachinePress)
        {
            // The timeline stays paused until InputComplete resumes it. For the final wave it
            // never resumes.
            TimelineManager.Pause();
            this.WaitExecute(
                () => boss.curState is Level_2_5_BossState.Idle || boss.curState == Level_2_5_BossState.Final_3,
                () =>
                {
                    danceArea.ChargingToMax(danceMachinePress);
                }
            );
        }

        /// <summary>
        /// Overridden with an empty body, so the base Update does not run.
        /// </summary>
        protected override void Update()
        {
        }

        public override void StartPlay()
        {
            GameManager.Instance.LockSpeed1();
            // Gameplay input stays off during the intro and is re-enabled in PlayerMove.
            Class_Singleton<GamePlay_InputAction>.Instance.Enable(false);
            Level_2_5_Boss_Hp_Bar.Instance.gameObject.SetActive(false);
            StartStep_1();
        }

        protected virtual void StartStep_1()
        {
            Player.PlayerController.Instance.ChangeState(Player.PlayerState.Idle);
            Player.PlayerController.Instance.FaceToTarget(new Vector3(999, 0, 0));
            this.DelayExecute(1.5f, () =>
            {
                Player.PlayerController.Instance.FaceToTarget(new Vector3(-999, 0, 0));
                this.DelayExecute(1f, () =>
                {
                    Player.PlayerController.Instance.FaceToTarget(new Vector3(999, 0, 0));
                    this.DelayExecute(1f, MaskShow);
                });
            });
        }

        protected virtual void MaskShow()
        {
            Player.PlayerController.Instance.ChangeState(Player.PlayerState.Surprise);
            boss.SetState(Level_2_5_BossState.BossEnter);
            curState = Level_1_5_State.MaskShow;
        }

        public virtual void BossEnterComplete()
        {
            curState = Level_1_5_State.MaskHide;
            Player.PlayerController.Instance.ChangeState(Player.PlayerState.Idle);
            this.DelayExecute(1.5f, () =>
            {
                Level_2_5_Boss_Hp_Bar.Instance.Show();
                PlayerMove();
            });
        }

        protected virtual void PlayerMove()
        {
            PlayBgm();
            GameUi_GameDataPanel.Instance.PanelShow();
            GameManager.ChangeGameState(GameState.Play);
            TimelineManager.Instance.PathFlagShow();
            Class_Singleton<GamePlay_InputAction>.Instance.Enable(true);
            Class_Singleton<Ui_InputAction>.Instance.Enable(true);
        }

        protected override void HideUi()
        {
            GameUi_GameDataPanel.Instance.PanelHide();
            Level_2_5_Boss_Hp_Bar.Instance.gameObject.SetActive(false);
        }

        public override void PlayerFall()
        {
            // StartPlay is passed as the callback, so after a fall the whole intro sequence runs
            // again.
            PlayerStandPoint.Instance.PlayerFall(StartPlay);
            curState = Level_1_5_State.Inactive;
        }

        // 需要等待子弹击中 画面出现新的输入
        public void UpdateCurrentPress()
        {
            this.DelayExecute(0.5f, () =>
            {
                // Delayed 0.5 s so the hit plays after the bullet lands. The final wave uses
                // Final_4.
                boss.SetState(CurrentFightState.waveIndex == finalWave ? Level_2_5_BossState.Final_4 : Level_2_5_BossState.Boss_Hit_1);
            });
        }

        public void InputComplete()
        {
            // On the final wave the timeline stays paused and the random loop is not restarted.
            // The boss goes to Final_5 instead of Hero_Attack_1.
            if (CurrentFightState.waveIndex != finalWave)
            {
                TimelineManager.Play();
                danceArea.StopAllCoroutines();
                RandomFight();
            }
            boss.SetState(CurrentFightState.waveIndex == finalWave ? Level_2_5_BossState.Final_5 : Level_2_5_BossState.Hero_Attack_1);
        }

        protected override bool IsGameOver()
        {
            // True once the game state is Over, or once the GameOver animation has cleared
            // isLockGameOver.
            return GameManager.GameState == GameState.Over || !isLockGameOver;
        }

        public void GameComplete()
        {
            curState = Level_1_5_State.GameOver;
        }

        public void BossFinal7()
        {
            boss.SetState(Level_2_5_BossState.Final_7);
            // GameOver runs 3 s after Final_7 starts.
            this.DelayExecute(3f, GameOver);
        }
        
        public void BossHpLessThan0()
        {
        }

        public override void LevelPassed()
        {
            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_16);
        }

        public void AnimatorStateEnter()
        {
            // The curtain opens or closes as the mask animation begins, each over 1 s.
            switch (curState)
            {
                case Level_1_5_State.MaskShow:
                    GameUi_Curtain_Panel.Instance.ShowCurtain(1);
                    break;
                case Level_1_5_State.MaskHide:
                    GameUi_Curtain_Panel.Instance.HideCurtain(1);
                    break;
            }
        }

        public virtual void AnimatorStateComplete()
        {
            // MaskShow settles into Active and MaskHide into Inactive. Completing GameOver unlocks
            // IsGameOver.
            switch (curState)
            {
                case Level_1_5_State.MaskShow:
                    curState = Level_1_5_State.Active;
                    break;
                case Level_1_5_State.MaskHide:
                    curState = Level_1_5_State.Inactive;
                    break;
                case Level_1_5_State.GameOver:
                    isLockGameOver = false;
                    break;
            }
        }
    }
}
