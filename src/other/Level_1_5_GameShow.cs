/*
 * Scripts the level's boss show from intro to ending. StartPlay locks the game speed, disables
 * input and runs a timed intro that ends with the curtain and the villager kick.
 * BossStage1Complete restores the UI, triggers the camps, shows the wave flags and re-enables
 * input. Stage 2 registers EnemySpawn so that new enemies get the stage buff; existing enemies get
 * a marker effect first and then the buff. Setting curState plays the controller's animation, and
 * the animator callbacks advance states and toggle the curtain. isLockGameOver decides when
 * IsGameOver reports true.
 */
using System.Collections.Generic;
using buff;
using DG.Tweening;
using data;
using Enemy;
using ui;
using item;
using pick;
using Player;
using plug;
using timeline;
using tool;
using game.manager;
using so;
using game.Other;
using UnityEngine;
using Random = UnityEngine.Random;

namespace other
{
    public class Level_1_5_GameShow : GameShowController, IAnimatorController, IPlug
    {
        /// <summary>
        /// The field is true from Awake and is cleared only when the GameOver animation completes.
        /// While it is false, IsGameOver returns true.
        /// </summary>
        public bool isLockGameOver = false;
        [SerializeField] protected Camp camp_Left;
        [SerializeField] protected Camp camp_Right;
        [SerializeField] protected Cult cult_Left;
        [SerializeField] protected Cult cult_Right;
        [SerializeField] protected KidnappedVillager kidnappedVillager_Left;
        [SerializeField] protected KidnappedVillager kidnappedVillager_Right;
        [SerializeField] protected Enemy.Level_1_5_Boss boss;
        [SerializeField] protected GameObject bossDeadExplosion;
        [SerializeField] protected GameObject gameOver_Item_1;
        [SerializeField] protected GameObject gameOver_Item_2;
        [SerializeField] private Level_1_5_DeathEffect deathEffect;
        /// <summary>
        /// Returns null when the running show is not this type.
        /// </summary>
        public static Level_1_5_GameShow Map1_Instance => Instance as Level_1_5_GameShow;

        private Level_1_5_Controller_AnimController animController;

        public override bool LastWaveSpawn
        {
            get => lastWaveSpawn;
            // Setting this to true first restarts the timeline from the previous wave, then stores
            // the value.
            set
            {
                if (value)
                {
                    ReSetToFont();
                }

                lastWaveSpawn = value;
            }
        }

        protected Level_1_5_State curState
        {
            set => animController.SetAnim(value);
            get => animController.CurState;
        }

        protected override void Awake()
        {
            base.Awake();
            animController = new Level_1_5_Controller_AnimController(this);
            // The level starts Inactive; the challenge subclass switches to Active right after
            // this base setup.
            curState = Level_1_5_State.Inactive;
            isLockGameOver = true;
            bossDeadExplosion.gameObject.SetActive(false);
        }

        public override void StartPlay()
        {
            // Speed stays locked and gameplay input stays off until PlayerMove re-enables them.
            GameManager.Instance.LockSpeed1();
            GamePlay_InputAction.Instance.Enable(false);
            StartStep_1();
        }

        protected virtual void StartStep_1()
        {
            Level_Audio_Level_1_5.Instance.Level_1_5_Boss_Appear_Fx.PlayClip();
            //生成Boss剧本,玩家不能动-面向Boss两次-入场-面向左边-面向Boss
            PlayerController.Instance.ChangeState(PlayerState.Idle);
            // Targets at x = ±999 only pick a facing side. The chain reaches MaskShow at 3.5 s and
            // KickVillager at 5.5 s.
            PlayerController.Instance.FaceToTarget(new Vector3(999, 0, 0));
            this.DelayExecute(1.5f, () =>
            {
                PlayerController.Instance.FaceToTarget(new Vector3(-999, 0, 0));
                this.DelayExecute(1f, () =>
                {
                    PlayerController.Instance.FaceToTarget(new Vector3(999, 0, 0));
                    this.DelayExecute(1f, () =>
                    {
                        PlayerController.Instance.ChangeState(PlayerState.Surprise);
                        MaskShow();
                        Debug.Log("MaskShow");
                        this.DelayExecute(2f, KickVillager);
                    });
                });
            });
        }

        public virtual void BossStage1Complete()
        {
            PlayerController.Instance.ChangeState(PlayerState.Idle);
            // The UI and the villager attack come after 2 s, and the flags and input after 4 s.
            this.DelayExecute(2, () =>
            {
                GameUiShow();
                VillagerAttack();
                this.DelayExecute(2, () =>
                {
                    ShowWaveFlag();
                    PlayerMove();
                });
            });
        }

        #region GameStart

        protected override void HideUi()
        {
            GameUi_GameDataPanel.Instance.PanelHide();
            Level_1_5_Boss_Hp_Bar.Instance.gameObject.SetActive(false);
        }

        #endregion

        #region PalyerFall

        public override void PlayerFall()
        {
            // StartPlay is passed as the callback, so falling replays the whole intro with the
            // boss hidden.
            PlayerStandPoint.Instance.PlayerFall(StartPlay);
            boss.gameObject.SetActive(false);
            curState = Level_1_5_State.Inactive;
        }

        #endregion

        #region MaskShow

        public void MaskShow()
        {
            curState = Level_1_5_State.MaskShow;
        }

        #endregion

        #region KickVillager

        public void KickVillager()
        {
            kidnappedVillager_Left.Resume();
            kidnappedVillager_Right.Resume();
            cult_Left.SetCultState(CultState.Idle);
            cult_Right.SetCultState(CultState.Idle);
            // The right cult attacks at 0.5 s and the left at 1.5 s, both after being reset to
            // Idle.
            this.DelayExecute(0.5f, () => { cult_Right.SetCultState(CultState.Attack); });
            this.DelayExecute(1.5f, () => { cult_Left.SetCultState(CultState.Attack); });
        }

        #endregion

        #region BossEnter

        public void BossEnterComplete()
        {
        }

        #endregion

        #region MaskHide

        public virtual void MaskHide()
        {
            curState = Level_1_5_State.MaskHide;
        }

        #endregion

        #region BossUiShow

        public void BossHpBarShow()
        {
            Level_1_5_Boss_Hp_Bar.Instance.EnterStage1();
        }

        #endregion

        #region GameUiShow

        public void GameUiShow()
        {
            GameUi_GameDataPanel.Instance.PanelShow();
            GameUi_HeroSkill_Panel.Instance.PanelShow();
            PlayBgm();
            GameManager.ChangeGameState(GameState.Play);
        }

        #endregion

        #region VillagerAttack

        public virtual void VillagerAttack()
        {
            camp_Left.SetTrigger();
            camp_Right.SetTrigger();
            Level_Audio_Level_1_5.Instance.Level_1_5_Boss_Horn_Fx.PlayClip();
        }

        #endregion

        #region ShowWaveFlag

        public void ShowWaveFlag()
        {
            TimelineManager.Instance.PathFlagShow();
        }

        #endregion

        #region Player Walk

        public void PlayerMove()
        {
            GameUi_GameDataPanel.Instance.LockSpeedChange(false);
            HeroSkill_InputAction.Instance.Enable(true);
            GamePlay_InputAction.Instance.Enable(true);
            Ui_InputAction.Instance.Enable(true);
        }

        #endregion

        #region Boss Stage 1

        public void BossSummon()
        {
            boss.EnterStage1();
        }

        public virtual void OnBossStage1()
        {
            boss.BossTentacleShow();
            cult_Left.SetCultState(CultState.Dance);
            cult_Right.SetCultState(CultState.Dance);
        }

        #endregion

        #region Stage2

        public void BossStage2Complete()
        {
            Level_1_5_Boss_Hp_Bar.Instance.EnterStage2();
            // With the shared counter reset, the next FindPointSpawn moves it to 1, or wraps to 0
            // when there is a single entry.
            Level_1_5_Boss_Tentacle_Scene.times = 0;
        }

        public void PlayStage2()
        {
            cult_Left.SetCultState(CultState.Dance);
            cult_Right.SetCultState(CultState.Dance);
            boss.EnterStage2();
        }

        public virtual void BossStage2Enter()
        {
            // Enemies spawned from now on get the buff at once through EnemySpawn. Those already
            // present get a marker effect and receive the buff 1.25 s later.
            EnemyManager.Instance.onEnemySpawn.AddListener(EnemySpawn);
            //敌人脚下出现图标
            List<FxPlayer> fxPlayers = new List<FxPlayer>();
            foreach (var enemy in EnemyManager.Instance.enemyList)
            {
                // The effect follows each enemy's Center in world space, not as a local offset.
                fxPlayers.Add(FollowFxPlayer.PlayFollowFx("Fx_Map1Boss_Buff_Appear",enemy.Center, Vector3.zero, isLocal: false));
            }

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
            
            cult_Left.SetCultState(CultState.Skill);
            cult_Right.SetCultState(CultState.Skill);
        }

        public void BossStageChange()
        {
            PlayStage2();
        }

        private void ReSetToFont()
        {
            TimelineManager.Instance.StartFormPreviousWave();
        }

        #endregion


        #region GameStart

        private void GameStart()
        {
        }

        #endregion

        #region Buff

        protected void EnemySpawn(BaseEnemy enemy)
        {
            enemy.buffable.AddUnstackableBuff<Buff_Level_1_5_Boss_Stage2>(enemy).StartBuff();
        }

        #endregion

        #region Boss Dead

        public void BossHpLessThan0()
        {
            // The BossDead animation plays, the boss is hidden and the death effect is started
            // with the camera.
            curState = Level_1_5_State.BossDead;
            boss.gameObject.SetActive(false);
            deathEffect.gameObject.SetActive(true);
            deathEffect.SetDeadFxWithCamera();
            //所有触手消失
            boss.HideAllTentacle();
        }

        public void HideAllTentacle()
        {
            // This enables the two game-over objects; it does not touch any tentacle.
            gameOver_Item_1.gameObject.SetActive(true);
            gameOver_Item_2.gameObject.SetActive(true);
        }

        public override void LevelPassed()
        {
            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_8);
        }

        #endregion

        #region ScreenBlank

        private void ScreenBlank()
        {
        }

        #endregion

        protected override bool IsGameOver()
        {
            // This returns true when the game state is Over, or when the GameOver animation has
            // cleared isLockGameOver.
            return GameManager.GameState == GameState.Over || isLockGameOver == false;
        }

        #region GameEnd

        private void ShowGameUi()
        {
        }

        #endregion

        #region BossUiShow

        private void ShowBossUi()
        {
        }

        #endregion


        #region AnimatorState

        public void AnimatorStateEnter()
        {
            Debug.Log(curState);
            // Only MaskShow and MaskHide act on entry, by showing or hiding the curtain with
            // argument 1.
            switch (curState)
            {
                case Level_1_5_State.Inactive:
                    break;
                case Level_1_5_State.Active:
                    break;
                case Level_1_5_State.MaskShow:
                    GameUi_Curtain_Panel.Instance.ShowCurtain(1);
                    break;
                case Level_1_5_State.MaskHide:
                    GameUi_Curtain_Panel.Instance.HideCurtain(1);
                    break;
                case Level_1_5_State.BossDead:
                    break;
                case Level_1_5_State.GameOver:
                    break;
            }
        }

        public void AnimatorStateComplete()
        {
            // Completion chains states: MaskShow moves to Active and MaskHide moves to Inactive,
            // each playing its animation through curState. Completing GameOver unlocks IsGameOver.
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

        #endregion
    }
}
