/*
 * Runs the challenge version of the level. It skips the scripted intro, starts in Active and
 * places a summon button at (0, 5.5). StartPlay shows the button, the UI and input at once, and
 * triggers the camps after 2 s without the horn. SummonBoss shakes the camera, plays a yell at 1 s
 * and starts the boss's challenge stage 1 at 2 s. BossStage1Complete goes straight to challenge
 * stage 2. OnBossStage1, MaskHide and LevelPassed are overridden with empty bodies, so the base
 * curtain change and achievement unlock do not happen.
 */
using System.Collections.Generic;
using data;
using Enemy;
using ui;
using pick;
using Player;
using timeline;
using tool;
using game.manager;
using so;
using buff;
using item;

namespace other
{
    public class Level_1_5_GameShow_Challenge : Level_1_5_GameShow
    {
        private SummonBossBtn summonBossBtn;
        public static Level_1_5_GameShow_Challenge Level15GameShowChallengeInstance =>
            Instance as Level_1_5_GameShow_Challenge;

        protected override void Awake()
        {
            base.Awake();
            // This overrides the Inactive state that base.Awake has just set.
            curState = Level_1_5_State.Active;
            summonBossBtn = SummonBossBtn.Lode();
            summonBossBtn.SetPos(new UnityEngine.Vector3(0, 5.5f));
        }

        protected override void OnMonoDestroy()
        {
            base.OnMonoDestroy();
        }

        public override void PlayerFall()
        {
            PlayerStandPoint.Instance.PlayerFall(StartPlay);
            // Unlike the base version, the boss is left active when the player falls.
            curState = Level_1_5_State.Inactive;
        }

        public override void StartPlay()
        {
            summonBossBtn.Show();
            GameUiShow();
            PlayerMove();
            this.DelayExecute(2, VillagerAttack);
        }

        public override void VillagerAttack()
        {
            camp_Left.SetTrigger();
            camp_Right.SetTrigger();
        }

        public override void OnBossStage1()
        {
        }

        public void SummonBoss()
        {
            CameraShake.Instance.ShakeCamera(2f, 3.5f);
            this.DelayExecute(1, () =>
            {
                Level_Audio_Level_1_5.Instance.Level_1_5_Boss_Yell_1_Fx.PlayClip();
            });
            this.DelayExecute(2, () =>
            {
                boss.ChallengeEnterStage1();
            });
        }


        public override void MaskHide()
        {
        }

        public override void BossStage1Complete()
        {
            boss.ChallengeEnterStage2();
        }

        /// <summary>
        /// Follows the base buff flow, but each marker follows the enemy's transform and the camera
        /// shakes. The buff lands at 1.25 s, and tentacles and wave flags appear at 2 s.
        /// </summary>
        public override void BossStage2Enter()
        {
            CameraShake.Instance.ShakeCamera(2f, 2f);
            EnemyManager.Instance.onEnemySpawn.AddListener(EnemySpawn);
            //敌人脚下出现图标
            List<FxPlayer> fxPlayers = new List<FxPlayer>();
            foreach (var enemy in EnemyManager.Instance.enemyList)
            {
                fxPlayers.Add(FollowFxPlayer.PlayFollowFx("Fx_Map1Boss_Buff_Appear", enemy.transform, UnityEngine.Vector3.zero, isLocal: false));
            }

            this.DelayExecute(2, () =>
            {
                boss.BossTentacleShow();
                ShowWaveFlag();
            });

            this.DelayExecute(1.25f, () =>
            {
                foreach (var p in fxPlayers)
                {
                    p.ReleaseObj();
                }
                
                //添加buff
                foreach (var enemy in EnemyManager.Instance.enemyList)
                {
                    enemy.buffable.AddUnstackableBuff<Buff_Level_1_5_Boss_Stage2>(enemy).StartBuff();
                }
            });
            
        }

        public override void LevelPassed()
        {
        }
    }
}
