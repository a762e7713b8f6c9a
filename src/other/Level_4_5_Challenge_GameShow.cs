/*
 * Runs the challenge version of the level. When wave 1 begins, it waits the wave's duration plus
 * half a second, pauses the timeline and waits for the field to clear. It then plays a boss show,
 * spawns the blade and the wizard, and starts wave 2. Each call to BossEnemyDead is counted, and
 * the second schedules GameOver five seconds later.
 */
using so;
using timeline;
using UnityEngine;

namespace other
{
    public class Level_4_5_Challenge_GameShow : Map4_GameShowController
    {
        public static Level_4_5_Challenge_GameShow level_4_5_Challenge;
        [SerializeField] private GameObject bossShow;
        [SerializeField] private Transform leftFlagPoint;
        [SerializeField] private Transform rightFlagPoint;

        [SerializeField] private EnemyData blade;
        [SerializeField] private EnemyData wizard;

        [SerializeField] private Transform bladePoint;
        [SerializeField] private Transform wizardPoint;

        /// <summary>
        /// Reset in Awake. Only the exact value 2 schedules GameOver, so a third call schedules
        /// nothing.
        /// </summary>
        private int bossDeadCount;
        protected override void Awake()
        {
            level_4_5_Challenge = this;
            base.Awake();
            this.bossDeadCount = 0;
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange", WaveChange);
        }

        /// <summary>
        /// Removes the WaveChange listener added in Awake.
        /// </summary>
        protected override void OnMonoDestroy()
        {
            base.OnMonoDestroy();
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        private void WaveChange(int wave)
        {
            if (wave == 1)
            {
                // For example, a 20 s wave pauses the timeline at 20.5 s. The next step then runs
                // once no enemy remains.
                Mono_Extend.DelayExecute(this, TimelineManager.Instance.GetCurrentWaveData().Duration + 0.5f, () =>
                  {
                      TimelineManager.Pause();
                      Mono_Extend.WaitExecute(this, () => !Enemy.EnemyManager.Instance.HadEnemy, WaitEnemy);
                  });
            }
        }

        /// <summary>
        /// Both delays count from this call. bossShow appears at 1 s and is hidden at 6.5 s, so it
        /// is visible for 5.5 s, and the enemies spawn the moment it hides.
        /// </summary>
        private void WaitEnemy()
        {
            ui.LayerPanel.Instance.GamePanelHide();
            Mono_Extend.DelayExecute(this, 1, () =>
            {
                bossShow.SetActive(true);
            });

            Mono_Extend.DelayExecute(this, 6.5f, () =>
            {
                bossShow.SetActive(false);

                Enemy.Enemy_Map_4_MushBlade blade;
                blade = Enemy.EnemyManager.Instance.LoadEnemy(this.blade) as Enemy.Enemy_Map_4_MushBlade;
                // Both enemies spawn half a unit above their points. The blade faces right and the
                // wizard faces left, toward each other.
                blade.InitEnemy("Path_0", bladePoint.position + new Vector3(0,0.5f), 3);
                blade.enemyMoveable.FaceToTarget(new Vector3(999, 0));

                Enemy.Enemy_Map_4_MushWizard wizard;
                wizard = Enemy.EnemyManager.Instance.LoadEnemy(this.wizard) as Enemy.Enemy_Map_4_MushWizard;
                wizard.InitEnemy("Path_1", wizardPoint.position + new Vector3(0, 0.5f), 3);
                wizard.enemyMoveable.FaceToTarget(new Vector3(-999, 0));

                blade.BornLock();
                wizard.BornLock();

                ui.LayerPanel.Instance.GamePanelShow();
                // The game panel returns and wave 2 starts. Both wave flags play their disappear
                // effect, and the wave display is shown with the values 3 and 3.
                TimelineManager.Instance.StartFormTargetWave(2, 1);
                timeline.TimelineManager.FindClosestClipJump();


                item.FxPlayer.PlayFx("Fx_WaveFlagDisappear",leftFlagPoint.position);
                item.FxPlayer.PlayFx("Fx_WaveFlagDisappear", rightFlagPoint.position);

                SingletonSo<data.AudioFxSo>.Instance.ChuBingIconClickFx.PlayClip();
                game.manager.Game_UiManager.Instance.ShowWave(3, 3);
            });
        }

        public void BossEnemyDead()
        {
            this.bossDeadCount++;
            if (bossDeadCount==2)
            {
                Mono_Extend.DelayExecute(this, 5, GameOver);
            }
        }

        public override void LevelPassed()
        {

        }
    }
}
