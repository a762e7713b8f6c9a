/*
 * Runs the level's scripted boss sequence as a chain of animation states. Each assignment to
 * curState plays that state's clip through Level_5_3_Boss_AnimController, and
 * AnimatorStateComplete picks the next state when a clip ends. On the way it runs the gameplay
 * steps: spawning the first form, sinking the player, clearing towers and keepers, refocusing the
 * camera, restarting the fight and opening the ending. Outside code enters the chain through
 * ChangeState and Boss_Stage_1_Dead, using the static Instance. States with no case in the switch,
 * such as Boss_Stage_1_Idle and Boss_Stage_4_Idle, hold until outside code or a delayed callback
 * moves them on.
 */
using DG.Tweening;
using Enemy;
using game;
using game.Other;
using hero;
using item;
using other;
using Player;
using game.manager;
using so;
using soldier;
using System.Collections.Generic;
using timeline;
using tower;
using ui;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_5_3_Boss : MonoBehaviour, IAnimatorController, IPlug
    {
        #region 變數
        [SerializeField] private Vector2 randomBlinkTime;

        [SerializeField] private GameObject hero;
        [SerializeField] private GameObject ground;
        [SerializeField] private VoronoiImage voronoiImage;

        [SerializeField] private int pathID;
        [SerializeField] private so.EnemyData enemyData;
        [SerializeField] private Transform spawnPoint;

        [SerializeField] private so.EnemyData boss_Form_2;
        [SerializeField] private Transform form_2_Point;

        [SerializeField] private Transform hero_Point;

        [SerializeField] private Transform player_Point;
        [SerializeField] private Transform playerSinkObj;

        [SerializeField] private Transform EndingObj;
        [SerializeField] private Transform hero_CameraPos;

        /// <summary>
        /// Set in Awake; if more than one instance wakes, the last one replaces the reference.
        /// </summary>
        public static Level_5_3_Boss Instance;

        private Level_5_3_Boss_AnimController animController;
        /// <summary>
        /// Nothing is stored here: reading asks the controller for its current state, and writing
        /// passes the state to the controller's SetAnim, which drives the animator.
        /// </summary>
        public Level_5_3_BossState curState
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }

        /// <summary>
        /// Second-form enemy, assigned only by BossShow; FinalFightStart calls BornLock on it, so
        /// BossShow must have run before the final fight starts.
        /// </summary>
        Map_5_Placia_Form_2 boss;

        /// <summary>
        /// Keepers that DestroyTowerKeeper empties, locks and hides when the center is removed.
        /// </summary>
        public List<TowerPickableKeeper> towerPickableKeepers;
        #endregion

        #region Init

        private void Awake()
        {
            Instance = this;
            // Created in Awake because curState reads and writes through animController, so any
            // use of curState before this runs would hit a null controller.
            animController = new Level_5_3_Boss_AnimController(this);
        }
        #endregion

        #region 狀態管理

        public void ChangeState(Level_5_3_BossState state)
        {
            curState = state;
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            // Switches on the state whose clip just finished. Most cases only name the next state,
            // e.g. BossEnter_1 to BossEnter_2 to PlayerSink, which parks the state and resumes at
            // ShadowBreak after a delay, then Grab, Squeeze and Lancer, on down to
            // Boss_Stage_4_Idle. Cases that also run gameplay do so here, so the effect follows
            // the end of the clip.
            switch (curState)
            {
                case Level_5_3_BossState.Boss_Stage_0_Grab:
                    curState = Level_5_3_BossState.Boss_Stage_0_Idle;
                    // The hero object is made visible only once the grab clip has finished.
                    hero.gameObject.SetActive(true);
                    break;
                case Level_5_3_BossState.Boss_Stage_0_Enter:
                    curState = Level_5_3_BossState.Boss_Stage_0_Idle;
                    break;
                case Level_5_3_BossState.Boss_Stage_0_Blink:
                    curState = Level_5_3_BossState.Boss_Stage_0_Idle;
                    break;
                case Level_5_3_BossState.Boss_Stage_0_Idle:
                    // Idle completion does not change state; it schedules a possible blink, and
                    // the blink's completion returns to Idle, which schedules the next one.
                    RandomBlink();
                    break;
                case Level_5_3_BossState.Boss_Stage_1_Enter:
                    // The first form is spawned at the end of the entrance clip. The state then
                    // moves to Boss_Stage_1_Idle, which has no case and waits for
                    // Boss_Stage_1_Dead.
                    BossSpawn();
                    curState = Level_5_3_BossState.Boss_Stage_1_Idle;
                    break;
                case Level_5_3_BossState.Boss_Stage_2_BossEnter_1:
                    curState = Level_5_3_BossState.Boss_Stage_2_BossEnter_2;
                    break;
                case Level_5_3_BossState.Boss_Stage_2_BossEnter_2:
                    PlayerSink();
                    break;
                case Level_5_3_BossState.Boss_Stage_2_ShadowBreak:
                    curState = Level_5_3_BossState.Boss_Stage_2_Grab;
                    break;
                case Level_5_3_BossState.Boss_Stage_2_Grab:
                    curState = Level_5_3_BossState.Boss_Stage_2_Squeeze;
                    break;
                case Level_5_3_BossState.Boss_Stage_2_Squeeze:
                    curState = Level_5_3_BossState.Boss_Stage_2_Lancer;
                    break;
                case Level_5_3_BossState.Boss_Stage_2_Lancer:
                    // The hero is hidden before HeroAppear plays.
                    hero.gameObject.SetActive(false);
                    curState = Level_5_3_BossState.Boss_Stage_2_HeroAppear;
                    break;
                case Level_5_3_BossState.Boss_Stage_2_HeroAppear:
                    curState = Level_5_3_BossState.Boss_Stage_2_HeroKick;
                    break;
                case Level_5_3_BossState.Boss_Stage_2_HeroKick:
                    curState = Level_5_3_BossState.Boss_Stage_2_BossBreak;
                    break;
                case Level_5_3_BossState.Boss_Stage_2_BossBreak:
                    // Keepers, their towers and the center's path points are removed before stage
                    // 3 begins.
                    RemoveCenter();
                    curState = Level_5_3_BossState.Boss_Stage_3_BossEnter_1;
                    break;
                case Level_5_3_BossState.Boss_Stage_3_BossEnter_1:
                    curState = Level_5_3_BossState.Boss_Stage_3_BossEnter_2;
                    break;
                case Level_5_3_BossState.Boss_Stage_3_BossEnter_2:
                    HeroCamera();
                    curState = Level_5_3_BossState.Boss_Stage_3_Hero_Idle;
                    break;
                case Level_5_3_BossState.Boss_Stage_3_Hero_Idle:
                    curState = Level_5_3_BossState.Boss_Stage_3_Hero_Transform;
                    break;
                case Level_5_3_BossState.Boss_Stage_3_Hero_Transform:
                    curState = Level_5_3_BossState.Boss_Stage_3_Hero_Check_Transform;
                    break;
                case Level_5_3_BossState.Boss_Stage_3_Hero_Check_Transform:
                    curState = Level_5_3_BossState.Boss_Stage_4_Hero_Revolution;
                    break;
                case Level_5_3_BossState.Boss_Stage_4_Hero_Revolution:
                    // The state is set first; HeroShow then restores the player and starts the
                    // final fight a second later.
                    curState = Level_5_3_BossState.Boss_Stage_4_Idle;
                    HeroShow();
                    break;
                case Level_5_3_BossState.Boss_Stage_5_Enter:
                    // The panel is loaded before its singleton Instance is read on the next line.
                    EndingUi_Anim_Panel.Load();
                    SingletonPanel<EndingUi_Anim_Panel>.Instance.StartEnding();
                    break;
            }
        }

        #region 檢查狀態

        private void RandomBlink()
        {
            // Waits a random time between randomBlinkTime.x and randomBlinkTime.y seconds, e.g.
            // (2, 5) gives a value from 2 to 5. The state check inside means a blink only happens
            // if nothing else, such as Grab or Stage_1_Enter, was started during the wait.
            Mono_Extend.DelayExecute(this, Random.Range(randomBlinkTime.x, randomBlinkTime.y), () =>
            {
                if (curState == Level_5_3_BossState.Boss_Stage_0_Idle)
                    curState = Level_5_3_BossState.Boss_Stage_0_Blink;
            });
        }

        #endregion

        #endregion

        #region 動畫事件

        #region 亂數

        private void GrabHeroShake()
        {
        }

        private void GrabHeroHitShake()
        {
        }

        #endregion

        #region 音效

        private void PlayBossShowAudioClip_1()
        {
            Level_Audio_Level_5_3.Instance.Level_5_3_BossShow_Stage_1Fx.PlayClip();
        }

        private void PlayBossShowAudioClip_2()
        {
            Level_Audio_Level_5_3.Instance.Level_5_3_BossShow_Stage_2Fx.PlayClip();
        }

        private void PlayBossShowAudioClip_3()
        {
        }

        #endregion
        #region 階段及解鎖功能

        private void BossSpawn()
        {
            // The as cast yields null if enemyData does not produce a Map_5_Placia_Form_1, and the
            // next line would then throw.
            Map_5_Placia_Form_1 boss_1 = EnemyManager.Instance.LoadEnemy(enemyData) as Map_5_Placia_Form_1;
            // The path name is built from pathID, e.g. 3 gives "Path_3".
            boss_1.InitEnemy($"Path_{pathID}", spawnPoint.position, 2);
            boss_1.BornLock();
        }

        //第一次血量歸零
        public void Boss_Stage_1_Dead()
        {
            // Hides the HP bar at once. After 2 seconds it clears every soldier and enemy, freezes
            // the towers, turns off core invincibility and hides the game panel, then starts stage
            // 2 with BossEnter_1.
            Level_5_3_Boss_Hp_Bar.Instance.PanelHide();

            Mono_Extend.DelayExecute(this, 2f, () =>
            {
                SoldierManager.Instance.KillAllSoldier();
                EnemyManager.Instance.KillAllEnemy();
                TowerManager.Instance.FreezeAllTower(true);
                CoreManager.CoreInvincible = false;
                LayerPanel.Instance.GamePanelHide();

                curState = Level_5_3_BossState.Boss_Stage_2_BossEnter_1;
            });
        }

        //拿走箱子  //拿走前置階段
        private void DestroyTowerKeeper()
        {
            // Shows the ground object, then goes through each keeper. Any held BaseTower is
            // unpaused and sold, and every keeper is then locked and hidden whether or not it held
            // something.
            ground.SetActive(true);
            foreach (var item in towerPickableKeepers)
            {
                if (item.HadTower)
                {
                    if (item.pickable.go is BaseTower tower_)
                    {
                        tower_.DisablePauseCharacter(false);
                        tower_.Sell();
                    }
                }
                item.LockKeeperWithOutAnim();
                item.gameObject.SetActive(false);
            }
        }

        //播放吞噬的特效遮住吞噬角色時隱藏角色
        private void PlayerSink()
        {
            // The sink effect is placed at the player's current position before the player is
            // hidden, so the effect appears where the player stood.
            playerSinkObj.transform.position = PlayerController.Instance.transform.position;
            PlayerController.Instance.gameObject.SetActive(false);
            TowerPickableKeeper.RemoveSelectAllPickableKeeper();
            playerSinkObj.gameObject.SetActive(true);
            
            // Boss_Stage_2_BossEnter_2_Idle has no case in AnimatorStateComplete, so the chain
            // waits here until the 1.67 second callback hides the effect and moves on to
            // ShadowBreak.
            curState = Level_5_3_BossState.Boss_Stage_2_BossEnter_2_Idle;
            Mono_Extend.DelayExecute(this, 1.67f, () =>
            {
                playerSinkObj.gameObject.SetActive(false);
                curState = Level_5_3_BossState.Boss_Stage_2_ShadowBreak;
            });

        }

        //Camera 震動
        public void ShakeCamera(string data)
        {
            // data must be three comma-separated floats, e.g. "3,1,0.3" becomes ShakeCamera(3, 1,
            // 0.3); anything else is ignored and no shake happens.
            if (TryParseTwoFloats(data, out float a, out float b, out float c))
            {
                CameraShake.Instance.ShakeCamera(a, b, c);
            }
        }

        private bool TryParseTwoFloats(string input, out float x, out float y, out float z)
        {
            // Outputs are zeroed first because out parameters must be assigned on every return
            // path, including the early false returns.
            x = y = z = 0f;

            if (string.IsNullOrEmpty(input))
                return false;

            string[] parts = input.Split(',');

            // Exactly three parts are required; "1,2" or "1,2,3,4" return false.
            if (parts.Length != 3)
                return false;

            // Short-circuit && stops at the first part that fails to parse, so later outputs stay
            // at zero.
            return float.TryParse(parts[0], out x) && float.TryParse(parts[1], out y)&& float.TryParse(parts[2], out z);
        }

        //Boss 壓制
        private void GrabPlayer()
        {
            SingletonPanel<GameUi_GameDataPanel>.Instance.TitleShow();
        }

        private void SqueezePlayer()
        {
            CameraShake.Instance.ShakeCamera(3f, 1f, 0.3f);
            // Uses fixed shake values (3, 1, 0.3), in the same three-argument form that
            // ShakeCamera parses from text.
            CoreManager.Instance.SqueezePlayer(2);
        }

        private void BreakMirror()
        {
            voronoiImage.FlyOutAndFallAndDisable();
        }

        public void BossShow()
        {
            // Spawns the second form at form_2_Point and keeps it in boss for FinalFightStart.
            boss = EnemyManager.Instance.LoadEnemy(boss_Form_2) as Map_5_Placia_Form_2;
            boss.transform.position = form_2_Point.position;
        }

        //移除中央設施
        public void RemoveCenter()
        {
            DestroyTowerKeeper();
            MapManager.Instance.RemoveLayerPathPointFormTile();
        }

        //設定 Hero 出現 轉為主進攻人物
        //Hero 開始進攻
        private void HeroCamera()
        {
            CameraManager.Instance.CameraFocus(hero_CameraPos, 6f, 2f);
        }

        //Hero 出現階段
        private void HeroShow()
        {
            // Teleports the hero, moves the player to its point and reactivates the player hidden
            // by PlayerSink. The camera returns over 2 seconds, and the game panel and the final
            // fight follow 1 second later.
            BaseHero.Hero.HeroTeleport(hero_Point.position);
            PlayerController.Instance.transform.position = player_Point.position;
            PlayerController.Instance.gameObject.SetActive(true);
            PlayerController.Instance.PlayerCheckPickIdle();
            CameraManager.Instance.ResetCameraToPlayer(2f);
            Mono_Extend.DelayExecute(this, 1f, () =>
            {
                LayerPanel.Instance.GamePanelShow();
                FinalFightStart();
            });
        }

        //主人公開始進攻
        public void FinalFightStart()
        {
            // Needs boss from BossShow. It also unfreezes the towers frozen in Boss_Stage_1_Dead,
            // resumes the timeline and switches to the stage 2 music.
            boss.BornLock();
            TowerManager.Instance.FreezeAllTower(false);
            TimelineManager.Play();
            Level_5_3_GameShow.level_5_3_GameShow.PlayStage_2_Bgm();
        }
        #endregion

        #region Ending
        private void StartParticleSystem()
        {
            // Plays each particle system on EndingObj and its active children; StopParticleSystem
            // stops the same set.
            ParticleSystem[] particleSystemList = EndingObj.GetComponentsInChildren<ParticleSystem>();

            foreach (var item in particleSystemList)
            {
                item.Play();
            }
        }

        private void StopParticleSystem()
        {
            ParticleSystem[] particleSystemList = EndingObj.GetComponentsInChildren<ParticleSystem>();

            foreach (var item in particleSystemList)
            {
                item.Stop();
            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Declaration order sets each member's integer value, which is what the animator controller
    /// receives. The names must match animator state names, because the controller hashes them.
    /// </summary>
    public enum Level_5_3_BossState
    {
        //戰鬥前
        Boss_Stage_0_Before_Idle,
        //Boss 表演
        //進場
        Boss_Stage_0_Enter,
        //眨眼
        Boss_Stage_0_Blink,
        //等待
        Boss_Stage_0_Idle,
        //抓住Hero
        Boss_Stage_0_Grab,

        //Boss_Stage_1
        //入場
        Boss_Stage_1_Enter,
        //等待
        Boss_Stage_1_Idle,

        //入場
        Boss_Stage_2_BossEnter_1,
        Boss_Stage_2_BossEnter_2,
        Boss_Stage_2_BossEnter_2_Idle,
        //玩家出現
        Boss_Stage_2_ShadowBreak,
        //抓到Player
        Boss_Stage_2_Grab,
        //壓縮Player
        Boss_Stage_2_Squeeze,
        //玩家破除
        Boss_Stage_2_Lancer,
        //英雄出現
        Boss_Stage_2_HeroAppear,
        //踢飛主角
        Boss_Stage_2_HeroKick,
        //鏡子被打破
        Boss_Stage_2_BossBreak,

        //主角進場 3
        Boss_Stage_3_BossEnter_1,
        Boss_Stage_3_BossEnter_2_Idle,
        Boss_Stage_3_BossEnter_2,
        //主角發光展現專屬技能
        Boss_Stage_3_Hero_Idle,
        Boss_Stage_3_Hero_Transform,
        Boss_Stage_3_Hero_Check_Transform,
        //鏡子轉換
        Boss_Stage_4_Hero_Revolution,
        //角色變身
        Boss_Stage_4_Idle,

        //Ending
        Boss_Stage_5_Enter
    }
}
