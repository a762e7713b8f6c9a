/*
 * Runs the scripted mushroom show and titan duel for this level. StartPlay freezes normal play by
 * hiding the game panel, disabling pickables and pausing the timeline. One second later
 * Step_1_Start sends the two small mushrooms to their marks while the camera focuses on the stage.
 * Step_2_Start then brings in the boss mushroom and, two seconds after that, restores the camera,
 * panel, pickables and path flags. SpawnTitan must run before TitanEnemyWallToTarget, because it
 * creates the titan that the later method moves; the duel then loops through CheckUseSkill every
 * skillDelay seconds while both fighters live.
 */
using UnityEngine;
using game.manager;
using game;
using data;
using Enemy;
using soldier;
using item;
using tool;
using timeline;

namespace other
{
    public class Level_4_4_GameShow : Map4_GameShowController
    {
        /// <summary>
        /// Static handle to the live instance, assigned in Awake; if several instances exist, the
        /// last one awakened is kept.
        /// </summary>
        public static Level_4_4_GameShow level_4_4_GameShow;

        [SerializeField] private FxAudioSourceClip showClip;
        [SerializeField] private FxAudioSourceClip doorClip;
        [SerializeField] private Animator door_1;
        [SerializeField] private Animator door_2;
        
        [SerializeField] private Level_4_4_Mush mush_1;
        [SerializeField] private Level_4_4_Mush mush_2;
        [SerializeField] private Level_4_4_BossMush mush_Boss;
        [SerializeField] private so.EnemyData mushTitan;
        
        [SerializeField] private Transform startPoint;
        [SerializeField] private Transform standPoint;
        [SerializeField] private Transform mushFightPoint;
        [SerializeField] private Transform knightFightPoint;
        
        [SerializeField] private Transform cameraTarget;
        [SerializeField] private Transform mush_1_target;
        [SerializeField] private Transform mush_2_target;

        protected override void Awake()
        {
            // Assigned before base.Awake, so the static handle is already set while the base class
            // initialises.
            level_4_4_GameShow = this;
            base.Awake();
        }

        public override void StartPlay()
        {
            GameManager.ChangeGameState(GameState.Play);
            TowerPickableKeeper.DisableAllPickableKeeper();
            ui.LayerPanel.Instance.GamePanelHide();
            TimelineManager.Pause();
            Map4Thing.Instance.SetBasketFollow();
            // Step_1_Start runs one second after this, and its own delays count from there, so
            // Step_2_Start lands six seconds after StartPlay.
            this.DelayExecute(1f, Step_1_Start);
        }
        public override void PlayerFall()
        {
            // After a fall, PlayerStandPoint handles the player and gets StartPlay as its
            // callback, so the whole show plays again from the beginning.
            Mono_Singleton<PlayerStandPoint>.Instance.PlayerFall(StartPlay);
        }
        private void Step_1_Start()
        {
            Mono_Singleton<CameraManager>.Instance.CameraFocus(cameraTarget, 5, 2);
            // Both mushrooms walk in the Leave state at speed 3, and each switches to Skill on its
            // own arrival at its target.
            mush_1.ChangeState(MushState.Leave);
            mush_2.ChangeState(MushState.Leave);
            mush_1.DoSpeedMove(3, mush_1_target.position, ()=> { mush_1.ChangeState(MushState.Skill); });
            mush_2.DoSpeedMove(3, mush_2_target.position, ()=> { mush_2.ChangeState(MushState.Skill); });
            // All three delays count from the start of this step: the show sound at 0.5 s, the
            // boss entry at 5 s and the background music at 6 s.
            this.DelayExecute(0.5f, ()=>{ showClip.PlayClip(); });
            this.DelayExecute(5f, Step_2_Start);
            this.DelayExecute(6f, PlayBgm);
        }
        private void Step_2_Start()
        {
            FxPlayer.PlayFx("Fx_MushBoss_Enter", mush_Boss.transform.position);
            // The boss object is activated 0.1 s after the entry effect starts at its position.
            this.DelayExecute(0.1f, () => { mush_Boss.gameObject.SetActive(true); });
            // Two seconds after the boss appears, the camera returns to the player and the panel,
            // pickables and path flags that StartPlay hid or disabled are given back.
            this.DelayExecute(2f, () => {
                Mono_Singleton<CameraManager>.Instance.ResetCameraToPlayer(2f);
                ui.GameUi_NewThingPanel.Instance.PopLevelNewThingItem(GameManager.LevelScriptObj);
                ui.LayerPanel.Instance.GamePanelShow();
                TowerPickableKeeper.EnableAllPickableKeeper();
                Mono_Singleton<TimelineManager>.Instance.PathFlagShow();
            });
        }

        public void SpawnTitan()
        {
            // Enabling the two door animators starts the door animation together with its sound.
            door_1.enabled = true;
            door_2.enabled = true;
            doorClip.PlayClip();
            
            // The loaded enemy is cast with as, so titan is null if the loaded object is not an
            // Enemy_Map_4_MushTitan.
            titan = EnemyManager.Load(mushTitan) as Enemy_Map_4_MushTitan;
            titan.InitEnemy("Path_2", startPoint.position, 1);
            // Until TitanEnemyWallToTarget runs, the titan can neither take nor deal damage, is
            // invulnerable and ignores control effects while it walks to standPoint.
            titan.enemyDamageable.Enable(false);
            titan.enemyDamager.Enable(false);
            titan.enemyDamageable.SetInvulnerability(true);
            titan.StatusContainer.SetImmunityControl(true);
            titan.SetTarget(standPoint.position);
            
            // On arrival the titan is snapped exactly onto standPoint and its movement is switched
            // off, so it waits there.
            this.WaitExecute(()=> !titan.isWalkToTarget, ()=>{
                titan.transform.position = standPoint.position;
                titan.enemyMoveable.SetMoveEnable(false);
            });
        }
        public void TitanEnemyWallToTarget()
        {
            // Needs SpawnTitan to have run first; the movement that was switched off on arrival at
            // standPoint is turned back on here.
            titan.enemyMoveable.SetMoveEnable(true);
            titan.SetTarget(knightFightPoint.position);
            // Per-hit damage comes from the duel timing. With the defaults skillDelay 5 and
            // hitTime 120: 300 * 5 = 1500, then / 120 = 12.5, then / 100 = 0.125. Both fighters
            // get the same value.
            float damage = 300 * skillDelay / hitTime / 100;
            Soldier_MushTitan.mushTitan.SetHitDamage(damage);
            Enemy_Map_4_MushTitan.mushTitan.SetHitDamage(damage);
            // When the titan reaches knightFightPoint it is snapped there and made vulnerable and
            // able to deal and take damage, then set to Idle with DisableCharacter(true).
            this.WaitExecute(()=> !titan.isWalkToTarget, ()=>{
                titan.transform.position = knightFightPoint.position;
                titan.enemyDamageable.Enable(true);
                titan.enemyDamager.Enable(true);
                titan.enemyDamageable.SetInvulnerability(false);
                Enemy_Map_4_MushTitan.mushTitan.DisableCharacter(true);
                Enemy_Map_4_MushTitan.mushTitan.ChangeState(EnemyState.Idle);
            });
            // Separately, once the soldier titan leaves its forced walk, it is snapped to
            // mushFightPoint and taunts the titan.
            this.WaitExecute(()=> Soldier_MushTitan.mushTitan.soldierState != SoldierState.ForceWalkToTarget, ()=>{
                Soldier_MushTitan.mushTitan.transform.position = mushFightPoint.position;
                Soldier_MushTitan.mushTitan.meleeDamager.EnemyTaunt(titan);
                Soldier_MushTitan.mushTitan.DisableCharacter(true);
            });
            // The duel loop starts only when both fighters have arrived, whichever one comes last.
            this.WaitExecute(()=> Soldier_MushTitan.mushTitan.soldierState != SoldierState.ForceWalkToTarget && !titan.isWalkToTarget, CheckUseSkill);
        }

        /// <summary>
        /// Alternates turns between the two fighters, soldier first because enemySkill starts
        /// false. Each side counts its own turns and uses Melee_Atk on every third turn, otherwise
        /// CheckHit. The order runs soldier hit, enemy hit, soldier hit, enemy hit, soldier melee,
        /// enemy melee, and then repeats.
        /// </summary>
        private void CheckUseSkill()
        {
            if(!enemySkill)
            {
                soldierTimes++;
                if(soldierTimes == 3)
                {
                    Soldier_MushTitan.mushTitan.ChangeState(SoldierState.Melee_Atk);
                    soldierTimes = 0;
                }
                else
                {
                    Soldier_MushTitan.mushTitan.CheckHit();
                }
            }
            else
            {
                enemyTimes++;
                if(enemyTimes == 3)
                {
                    Enemy_Map_4_MushTitan.mushTitan.ChangeState(EnemyState.Melee_Atk);
                    enemyTimes = 0;
                }
                else
                {
                    Enemy_Map_4_MushTitan.mushTitan.CheckHit();
                }
            }
            enemySkill = !enemySkill;
            
            // The loop reschedules itself skillDelay seconds later only while both fighters are
            // alive; once either dies, no further turn is queued.
            bool isAlive = Enemy_Map_4_MushTitan.mushTitan.enemyDamageable.isAlive && Soldier_MushTitan.mushTitan.soldierDamageable.isAlive;
            if(isAlive)
            {
                this.DelayExecute(skillDelay, CheckUseSkill);
            }
        }

        #region  TitanFight
        /// <summary>
        /// Set by SpawnTitan and used by TitanEnemyWallToTarget and its waits.
        /// </summary>
        private Enemy_Map_4_MushTitan titan;
        private bool enemyAttack = false;
        private bool enemySkill = false;
        /// <summary>
        /// Turn counters for CheckUseSkill, each reset to 0 after that side's third-turn melee
        /// attack.
        /// </summary>
        private int soldierTimes = 0;
        private int enemyTimes = 0;
        /// <summary>
        /// Seconds between turns in CheckUseSkill, and also a factor in the per-hit damage.
        /// </summary>
        [SerializeField] private float skillDelay = 5f;
        /// <summary>
        /// Divisor in the per-hit damage formula, so a larger value gives lower damage.
        /// </summary>
        [SerializeField] private float hitTime = 120f;

        #endregion
    }
}
