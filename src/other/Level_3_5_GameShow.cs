/*
 * Scripts a level as a chain of steps, each started from the end of the one before it. The chain
 * runs dialogues, enables the hero and tower pickups, waits for the wave flag click, plays one
 * wave, then runs the boss egg sequence, the tower countdown and repeating skill point grants.
 * Control passes through dialog callbacks, delays and WaitExecute polls rather than per-frame
 * code, since Update is overridden empty. Countdown ticks send the sniper away at one value, and
 * the countdown's end kills the boss.
 */
using DG.Tweening;
using Enemy;
using game;
using game.manager;
using hero;
using item;
using plug;
using so;
using timeline;
using ui;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_3_5_GameShow : Map3_GameShowController
    {
        /// <summary>
        /// Countdown tick value at which the sniper leaves. CountDown tests it with equality, so
        /// only a tick passing exactly this value triggers it.
        /// </summary>
        [SerializeField] private int sniperLeaveTime = 40;

        [SerializeField] public Map_3_Tower tower;
        [SerializeField] private Map_3_Sniper sniper;

        [SerializeField] private TowerCountdown towerCountdown;


        /// <summary>
        /// Minutes and seconds given to the tower countdown at frame end in Awake.
        /// </summary>
        [SerializeField] private int minCount = 1;
        [SerializeField] private int secCount = 5;

        [SerializeField] private BossEgg bossEgg;


        /// <summary>
        /// Seconds between skill point grants once step 9 starts, and the points given each time.
        /// </summary>
        private float givePointTime = 60;
        private int givePoint = 1;


        /// <summary>
        /// Reset to 0 in StartPlay and raised by EnterStep only for logging. Step_1_1 also counts,
        /// so from Step_2 on the logged number runs one ahead of the method name: Step_2 logs
        /// "Step_3_Start".
        /// </summary>
        private int stepIndex = 0;

        /// <summary>
        /// Points at the most recently awoken instance and is never cleared here.
        /// </summary>
        public static Level_3_5_GameShow Map_3_5_GameShow { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            // Deferred to the end of the frame, so it runs after this Awake has returned.
            Mono_Extend.FrameEndExecute(this, () =>
            {
                towerCountdown.SetCountdown(minCount, secCount);
            });
            Map_3_5_GameShow = this;
        }

        public override void StartPlay()
        {
            GameUi_GameDataPanel.Instance.PanelShow();
            GameUi_NewThingPanel.Instance.PopLevelNewThingItem(GameManager.LevelScriptObj);
            GameManager.ChangeGameState(GameState.Play);
            // The timeline stays paused until Step_4 plays it, so no wave runs during the
            // dialogues.
            TimelineManager.Pause();

            stepIndex = 0;

            // After one second the dialog panel is loaded with this level's dialogues before step
            // 1 reads dialogue index 0.
            Mono_Extend.DelayExecute(this, 1f, () =>
            {
                Dialog_Panel.Load();
                Dialog_Panel.Instance.LoadDialogs(DialogType.Level_3_5);
                Step_1_Start();
            });
        }

        private void EnterStep()
        {
            stepIndex++;
            Debug.Log($"Step_{stepIndex}_Start");
        }

        protected override void HideUi()
        {
            base.HideUi();
            TowerPickableKeeper.DisableAllPickableKeeper();
        }


        private void Step_1_Start()
        {
            EnterStep();
            GamePlay_InputAction.Instance.Enable();
            Ui_InputAction.Instance.Enable();
            // Dialogues 0, 1 and 2 chain through completion callbacks, each next one started at
            // frame end.
            Dialog_Panel.Instance.UpdateDialogue(0, Step_1_1_Start);
        }

        private void Step_1_1_Start()
        {
            EnterStep();
            Mono_Extend.FrameEndExecute(this, () => { Dialog_Panel.Instance.UpdateDialogue(1, Step_2_Start); });
        }

        private void Step_2_Start()
        {
            EnterStep();
            // Index 2 closes the dialogue sequence and hands control to step 3.
            Mono_Extend.FrameEndExecute(this, () => { Dialog_Panel.Instance.DialogueComplete(2, Step_3_Start); });
        }

        private void Step_3_Start()
        {
            EnterStep();

            TowerPickableKeeper.EnableAllPickableKeeper();
            BaseHero.Hero.gameObject.SetActive(true);

            HeroSkill_InputAction.Instance.Enable();
            GameUi_HeroSkill_Panel.Instance.PanelShow();
            GameUi_HeroSkill_Panel.Instance.MoveSkillIconShow(true);

            TimelineManager.Instance.PathFlagShow();

            // Advances only once WaveFlag.isClicked becomes true.
            this.WaitExecute(() => WaveFlag.isClicked, Step_4_Start);
        }

        private void Step_4_Start()
        {
            EnterStep();
            TimelineManager.Play();

            // Waits the current wave's duration plus half a second, then pauses so only that one
            // wave plays. It then waits until no enemies remain.
            Mono_Extend.DelayExecute(this, TimelineManager.Instance.GetCurrentWaveData().Duration + 0.5f, () =>
            {
                TimelineManager.Pause();
                this.WaitExecute(() => !EnemyManager.Instance.HadEnemy, Step_5_Start);
            });
        }

        private void Step_5_Start()
        {
            EnterStep();

            TowerPickableKeeper.EnableAllPickableKeeper();

            // Cancels any skill targeting in progress before the boss scene and moves the skill
            // panel out.
            Map3Thing.Instance.SkillCancle();
            GameUi_Map3_SkillPanel.Instance.MoveOutPanel();
            GameManager.Instance.LockSpeed1();

            Mono_Extend.DelayExecute(this, 2, () =>
            {
                bossEgg.Boiling();
                GameUi_Curtain_Panel.Instance.ShowCurtain();
                sniper.DisableSniper();
                // Moves on as soon as the egg's state is anything other than Born.
                this.WaitExecute(() => bossEgg.curState != BossEggState.Born, Step_6_Start);
            });
        }

        private void Step_6_Start()
        {
            EnterStep();
            // Waits for the boss instance to exist before step 7 reads its state.
            this.WaitExecute(() => Map_3_Boss.Instance != null, Step_7_Start);
        }

        private void Step_7_Start()
        {
            EnterStep();
            this.WaitExecute(() => Map_3_Boss.Instance.enemyState == EnemyState.Transform, Step_8_Start);
        }


        private void Step_8_Start()
        {
            EnterStep();
            // Each countdown tick goes to CountDown and completion goes to
            // CountDownCompleteAction.
            towerCountdown.StartCountdown(CountDown, CountDownCompleteAction);
            GameUi_Curtain_Panel.Instance.HideCurtain();
            // Restarts the timeline from wave 1, then waits for another flag click.
            TimelineManager.Instance.StartFormTargetWave(1);
            this.WaitExecute(() => WaveFlag.isClicked, Step_9_Start);
        }

        private void Step_9_Start()
        {
            EnterStep();
            GivePoint();
        }


        private void GivePoint()
        {
            // Repeats every givePointTime seconds: with the defaults, 1 point every 60 seconds.
            Mono_Extend.LoopDelayExecute(this, givePointTime, () => { Map3Thing.Instance.GivePoint(givePoint); });
        }


        protected virtual void CountDown(int times)
        {
            // Equality only: a tick of 39 or 41 with the default 40 does nothing.
            if (times == sniperLeaveTime)
            {
                sniper.SniperLeave();
            }
        }

        protected virtual void CountDownCompleteAction()
        {
            KillBoss();
        }


        /// <summary>
        /// Empty override so the base class's Update logic does not run for this level.
        /// </summary>
        protected override void Update()
        {
        }

        public void KillBoss()
        {
            TimelineManager.Pause();
            // Pauses waves, then polls Map_3_Boss.Instance.canKill, so the boss instance must
            // exist whenever this is called.
            this.WaitExecute(() => Map_3_Boss.Instance.canKill, () => { Map_3_Boss.Instance.KillBoss(); });
        }

        public void TowerClose()
        {
            tower.SetState(Map_3_TowerState.Close);
        }

        public override void LevelPassed()
        {
            // Only unlocks the achievement; the base LevelPassed is not called.
            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_23);
        }
    }
}
