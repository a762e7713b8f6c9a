/*
 * Scripts the main level as a chain of steps. Each Step_N_Start counts the step in stepIndex and
 * hides the hand pointer, then waits on a condition or a dialogue callback before starting the
 * next. Step 1 waits for the wave flag click. Step 2 waits for the wave to end and the field to
 * clear. Step 3 and its sub-steps play dialogues 0 to 6. Step 4 starts the boss's Enter, and steps
 * 5 to 7 follow the boss's state changes.
 */
using System.Collections.Generic;
using DG.Tweening;
using item;
using so;
using timeline;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_4_5_GameShow : Map4_GameShowController
    {
        public static Level_4_5_GameShow level_4_5_GameShow;
        /// <summary>
        /// Locked and hidden in HideUi. They are unlocked and shown only by ShowTowerPlace, which
        /// the boss's TreeHide_1 calls.
        /// </summary>
        [SerializeField] private List<TowerPickableKeeper> stage_2_PickableKeeper;
        private int stepIndex;
        [SerializeField] private Level_4_5_Boss level_4_5_Boss;

        protected override void Awake()
        {
            level_4_5_GameShow = this;
            base.Awake();
        }

        protected override void HideUi()
        {
            base.HideUi();
            foreach (var keeper in stage_2_PickableKeeper)
            {
                keeper.LockKeeper(true);
                keeper.gameObject.SetActive(false);
            }
            // Runs after the stage-2 keepers are locked, then disables every pickable keeper.
            TowerPickableKeeper.DisableAllPickableKeeper();
        }

        /// <summary>
        /// Switches to the Play state but pauses the timeline so no wave runs yet. After 1 s it
        /// loads the Level_4_5 dialogues and the boss HP bar, then starts step 1.
        /// </summary>
        public override void StartPlay()
        {
            game.manager.GameManager.ChangeGameState(game.manager.GameState.Play);
            TimelineManager.Pause();
            Map4Thing.Instance.SetBasketFollow();
            this.stepIndex = 0;
            Mono_Extend.DelayExecute(this, 1, () =>
            {
                ui.Dialog_Panel.Load();
                ui.Dialog_Panel.Instance.LoadDialogs(DialogType.Level_4_5);

                ui.GameUi_Map4_BossHpBarPanel.Load();

                Step_1_Start();
            });
        }

        public void ShowTowerPlace()
        {
            foreach (var keeper in stage_2_PickableKeeper)
            {
                keeper.LockKeeper(false);
                keeper.gameObject.SetActive(true);
            }
        }

        private void EnterStep()
        {
            this.stepIndex++;
            Mono_Singleton<HandPoint>.Instance.Disable();
        }

        /// <summary>
        /// This override has an empty body and does not call the base Update, so the base class's
        /// per-frame logic does not run for this level.
        /// </summary>
        protected override void Update()
        {
        }

        private void Step_1_Start()
        {
            this.EnterStep();

            ui.LayerPanel.Instance.GamePanelShow();
            TowerPickableKeeper.EnableAllPickableKeeper();

            TimelineManager.Instance.PathFlagShow();
            // Step 2 starts once the wave flag reports it was clicked.
            Mono_Extend.WaitExecute(this, () => ui.WaveFlag.isClicked, Step_2_Start);
        }

        private void Step_2_Start()
        {
            EnterStep();
            // For example, a 25 s wave pauses the timeline at 25.5 s. Step 3 follows once no enemy
            // is left.
            Mono_Extend.DelayExecute(this, TimelineManager.Instance.GetCurrentWaveData().Duration + 0.5f, () =>
            {
                TimelineManager.Pause();
                Mono_Extend.WaitExecute(this, () => !Enemy.EnemyManager.Instance.HadEnemy, Step_3_Start);
            });
        }

        private void Step_3_Start()
        {
            this.EnterStep();
            Debug.Log("Stage 2");
            Mono_Extend.DelayExecute(this, 2, () =>
            {
            });

            GamePlay_InputAction.Instance.Enable(true);
            Ui_InputAction.Instance.Enable(true);

            // Dialogue 0 is shown here. Each later dialogue index is shown by the next step, which
            // is passed in as the completion callback.
            ui.Dialog_Panel.Instance.UpdateDialogue(0, Step_3_1_Start);


        }

        private void Step_3_1_Start()
        {
            this.EnterStep();
            // The next dialogue update is deferred to the end of the frame instead of running
            // directly inside the previous dialogue's callback.
            Mono_Extend.FrameEndExecute(this,
                () => ui.Dialog_Panel.Instance.UpdateDialogue(1, Step_3_2_Start));
        }

        private void Step_3_2_Start()
        {
            this.EnterStep();
            Mono_Extend.FrameEndExecute(this,
                () => ui.Dialog_Panel.Instance.UpdateDialogue(2, Step_3_3_Start));

        }

        private void Step_3_3_Start()
        {
            this.EnterStep();
            Mono_Extend.FrameEndExecute(this,
                () => ui.Dialog_Panel.Instance.UpdateDialogue(3, Step_3_4_Start));
        }

        private void Step_3_4_Start()
        {
            this.EnterStep();
            Mono_Extend.FrameEndExecute(this,
                () => ui.Dialog_Panel.Instance.UpdateDialogue(4, Step_3_5_Start));
        }

        private void Step_3_5_Start()
        {
            this.EnterStep();
            Mono_Extend.FrameEndExecute(this,
                () => ui.Dialog_Panel.Instance.UpdateDialogue(5, Step_3_6_Start));
        }

        private void Step_3_6_Start()
        {
            this.EnterStep();
            // The last entry uses DialogueComplete with index 6 and then hands over to step 4.
            Mono_Extend.FrameEndExecute(this,
                () => ui.Dialog_Panel.Instance.DialogueComplete(6, Step_4_Start));
        }

        private void Step_4_Start()
        {
            EnterStep();
            TowerPickableKeeper.EnableAllPickableKeeper();
            ui.LayerPanel.Instance.GamePanelHide();

            this.level_4_5_Boss.SetState(Level_4_5_BossState.Enter);
            // The boss leaves Enter when its Enter animation completes and AnimatorStateComplete
            // moves it to Idle_2, which starts step 5.
            Mono_Extend.WaitExecute(this, () => this.level_4_5_Boss.curState != Level_4_5_BossState.Enter, Step_5_Start);
        }

        private void Step_5_Start()
        {
            EnterStep();
            Debug.Log("Step_5_Start");

            ui.LayerPanel.Instance.GamePanelShow();
            // Proceeds when either transform state is set, which BladeDieFirst or WizardDieFirst
            // does after the first enemy dies.
            Mono_Extend.WaitExecute(this,
                () => (level_4_5_Boss.curState == Level_4_5_BossState.BladeTransform ||
                      (level_4_5_Boss.curState == Level_4_5_BossState.WizardTransform)),
                Step_6_Start);
        }

        private void Step_6_Start()
        {
            EnterStep();
            ui.LayerPanel.Instance.GamePanelHide();
            // Idle_3 is reached once the boss's Land or Death animation completes.
            Mono_Extend.WaitExecute(this,
                () => level_4_5_Boss.curState == Level_4_5_BossState.Idle_3,Step_7_Start);
        }

        private void Step_7_Start()
        {
            EnterStep();
            ui.LayerPanel.Instance.GamePanelShow();
        }

        /// <summary>
        /// Resumes the timeline and starts wave 2 from its first part.
        /// </summary>
        private void Step_8_Start()
        {
            EnterStep();
            ui.LayerPanel.Instance.GamePanelShow();

            TimelineManager.Play();
            TimelineManager.Instance.StartFormTargetWave(2, 1);
        }

        public override void LevelPassed()
        {
            // Passing this level unlocks achievement 31.
            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_31);
        }
    }
}
