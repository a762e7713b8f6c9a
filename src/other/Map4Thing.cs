/*
 * Runs the map-4 mushroom skill. Input callbacks registered in Awake pass a click on to the skill
 * panel, and the player's states and effects depend on the cauldron's current mushroomType.
 * UseSkill picks the state that plays first. DrinkComplete then picks a follow-up state and an
 * effect for the same value and clears the cauldron last, so both of its switches must read the
 * value before ClearMushroom. The timed effects schedule their endings on this component with
 * Mono_Extend.DelayExecute. One bigHeadDamager, built from bigHeadDamagerParameter, finds the
 * targets for the big-head, mushroom-swap and freeze effects.
 */
using System.Collections.Generic;
using DG.Tweening;
using Player;
using soldier;
using UnityEngine;
using data;
using Enemy;
using buff;
using game;
using game.manager;
using item;
using so;
using tool;
using tower;
using UnityEngine.Events;
using UnityEngine.InputSystem;

namespace other
{
    public class Map4Thing : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake. The fake mushroom, the game show controller and the companion sword all
        /// reach this object through it.
        /// </summary>
        public static Map4Thing Instance;
        /// <summary>
        /// Passed to each Flag that the red-yellow effect creates.
        /// </summary>
        [SerializeField] private List<BaseCharacterData> soldierList;

        /// <summary>
        /// Max HP added by the single red effect. The coin field below is the amount the single
        /// yellow effect pays out at the player's head.
        /// </summary>
        [SerializeField] private int hpPoint;
        [SerializeField] private int coin;

        /// <summary>
        /// Seconds the yellow-blue tower buff lasts. RB_BuffTime is handed to the red-blue mushroom
        /// as its lifetime, and iceRunTime is how long the ice run lasts before the player returns
        /// to Idle.
        /// </summary>
        [SerializeField] private float YB_BuffTime = 20f;
        [SerializeField] private float RB_BuffTime = 30f;
        [SerializeField] private float iceRunTime = 20f;
        
        /// <summary>
        /// Spawned in place of swapped enemies by the yellow-yellow effect: the large one for
        /// enemies above 1000 max HP, the small one otherwise.
        /// </summary>
        [SerializeField] private EnemyData largeMushroomData;
        [SerializeField] private EnemyData smallMushroomData;

        /// <summary>
        /// Public so the companion sword can deal its slash damage through the same damager.
        /// </summary>
        [Header("Other")] [SerializeField] public SingleDamagerGo singleDamagerGo;
        [SerializeField] private plug.DamagerParameter bigHeadDamagerParameter;
        /// <summary>
        /// Built in Awake from the same parameter. It is used both as the damage source and to find
        /// enemies within a radius.
        /// </summary>
        private plug.SkillCauseDamager bigHeadDamager;

        [SerializeField] private Map_4_Basket map4Basket;
        [SerializeField] private Map_4_Cauldron map4Cauldron;
        [SerializeField] private GameObject RFx;

        protected void Awake()
        {
            Instance = this;

            // The panel is loaded here and destroyed in OnDestroy, so its lifetime follows this
            // object.
            ui.GameUi_Map4_SkillPanel.Load();
            // Registers the cursor, click and cancel callbacks and then disables the action set.
            // SetBasketFollow turns it on once play starts, so clicks before that do nothing.
            Class_Singleton<so.Map4_Skill_InputAction>.Instance.Map4_SkillRegisterAction(MoveCursor, Click, Cancel);
            Class_Singleton<so.Map4_Skill_InputAction>.Instance.Enable(false);
            // The damager is handed to singleDamagerGo at the end of the frame rather than at
            // once.
            Mono_Extend.FrameEndExecute(this, () => { singleDamagerGo.SetDamager(bigHeadDamagerParameter); });

            bigHeadDamager = new plug.SkillCauseDamager(bigHeadDamagerParameter);
        }


        /// <summary>
        /// Called from Map4_GameShowController.StartPlay. The basket starts following the player
        /// and skill input becomes live.
        /// </summary>
        public void SetBasketFollow()
        {
            map4Basket.SetFollowPlayer();

            Class_Singleton<so.Map4_Skill_InputAction>.Instance.Enable(true);
        }

        private void OnDestroy()
        {
            ui.GameUi_Map4_SkillPanel.Instance.DestroyPanel();
        }

        private void MoveCursor(InputAction.CallbackContext context)
        {
        }

        /// <summary>
        /// Only the Started phase reaches the panel; any other phase this callback receives returns
        /// early.
        /// </summary>
        private void Click(InputAction.CallbackContext context)
        {
            if (context.phase != InputActionPhase.Started)
            {
                return;
            }

            ui.GameUi_Map4_SkillPanel.Instance.UseSkill();
        }

        private void Cancel(InputAction.CallbackContext context)
        {
            var isStart = context.phase;
        }


        /// <summary>
        /// Chooses the first player state from mushroomType. 1000 enters Muscle, and 1001 plays the
        /// poison sound and enters Puke. Every other value plays Drink, including values that no
        /// effect handles.
        /// </summary>
        public void UseSkill()
        {
            switch (Map_4_Cauldron.Instance.mushroomType)
            {
                case 1000:
                    PlayerController.Instance.ChangeState(PlayerState.Muscle);
                    break;
                case 1001:

                    SingletonSo<AudioFxSo>.Instance.Map_4_Mush_Poison.PlayClip();
                    PlayerController.Instance.ChangeState(PlayerState.Puke);
                    break;
                default:
                    PlayerController.Instance.ChangeState(PlayerState.Drink);
                    break;
            }
        }


        /// <summary>
        /// Applies the mushrooms in two passes over the same mushroomType, then empties the
        /// cauldron. The first pass sets the follow-up state: 2 enters BigHead, 2000 enters IceRun
        /// and starts the ice sound that Poison_Blue_Blue later stops, 1000 resumes without the
        /// drink effect, and every other value plays the effect and resumes. The second pass picks
        /// at most one effect.
        /// </summary>
        public void DrinkComplete()
        {
            switch (Map_4_Cauldron.Instance.mushroomType)
            {
                case 2:
                    SingletonSo<AudioFxSo>.Instance.Map_4_Mush_BigHead.PlayClip();
                    PlayerController.Instance.ChangeState(PlayerState.BigHead);
                    FxPlayer.PlayFx("Fx_Player_Drink", PlayerController.Instance.FeetPos);
                    break;
                case 2000:
                    FxPlayer.PlayFx("Fx_Player_Drink", PlayerController.Instance.FeetPos);
                    PlayerController.Instance.ChangeState(PlayerState.IceRun);
                    SingletonSo<AudioFxSo>.Instance.Map_4_Mush_Ice.PlayClip();
                    break;
                // Blue alone played Muscle in UseSkill instead of the drink.
                case 1000:
                    PlayerController.Instance.PlayerResume();
                    break;
                default:
                    FxPlayer.PlayFx("Fx_Player_Drink", PlayerController.Instance.FeetPos);
                    PlayerController.Instance.PlayerResume();
                    break;
            }

            // Example: 1001 went to Puke in UseSkill, resumed in the first pass and runs
            // Poison_Red_Blue here. A value not listed, such as 0, gives no effect.
            switch (Map_4_Cauldron.Instance.mushroomType)
            {
                case 1:
                    Poison_Red();
                    break;
                case 100:
                    Poison_Yellow();
                    break;
                case 1000:
                    Poison_Blue();

                    break;
                case 2:
                    Poison_Red_Red();
                    break;
                case 101:
                    Poison_Red_Yellow();
                    break;
                case 1001:
                    Poison_Red_Blue();
                    break;
                case 200:
                    Poison_Yellow_Yellow();
                    break;
                case 1100:
                    Poison_Yellow_Blue();

                    break;
                case 2000:
                    Poison_Blue_Blue();
                    break;
            }

            // Cleared only after both switches, because each of them reads mushroomType.
            Map_4_Cauldron.Instance.ClearMushroom();
        }

        private void Poison_Red()
        {
            RFx.transform.position = PlayerController.Instance.HeadPos + new Vector3(0, 1.5f, 0);
            // Turning RFx off and on restarts it even if it is still active from an earlier red
            // drink. It sits 1.5 units above the head.
            RFx.SetActive(false);
            RFx.SetActive(true);
            CoreManager.Instance.AddMaxHp(hpPoint);
        }

        private void Poison_Yellow()
        {
            CoinManager.Instance.GiveCoinWithFx(PlayerController.Instance.HeadPos, coin);
        }

        private void Poison_Blue()
        {
            PlayerController.Instance.Buffable.AddUnstackableBuff<Buff_Map4_BlueMushroom_PlayerSpeed>(
                PlayerController.Instance).StartBuff();
        }


        /// <summary>
        /// The player entered BigHead in DrinkComplete. After bigHeadDamager's AtkInterval seconds
        /// the player returns to Idle with the drink effect.
        /// </summary>
        private void Poison_Red_Red()
        {
            Mono_Extend.DelayExecute(this, bigHeadDamager.Parameter.AtkInterval, () =>
            {
                FxPlayer.PlayFx("Fx_Player_Drink", PlayerController.Instance.FeetPos);
                PlayerController.Instance.ChangeState(PlayerState.Idle);
            });
        }

        private void Poison_Red_Yellow()
        {
            // The Flag is placed at whatever Flag.FindClosestPoint returns for the player's feet
            // and 10, and the effect plays there.
            var pos = Flag.FindClosestPoint(PlayerController.Instance.FeetPos, 10);
            FxPlayer.PlayFx("Fx_Player_Drink", pos);
            new Flag(pos, soldierList);
        }

        private void Poison_Red_Blue()
        {
            Map4_RBMushroom.Load(PlayerController.Instance.FeetPos, RB_BuffTime);
        }

        /// <summary>
        /// Deals one range hit around the player, then turns each non-boss enemy within 2.5 units
        /// into a mushroom. The enemy is moved to ObjPool.poolPos, a replacement is loaded and
        /// started at the enemy's old feet, and the enemy is removed with DieWithOutDeadAnim.
        /// </summary>
        private void Poison_Yellow_Yellow()
        {
            singleDamagerGo.Damager.SkillCauseRangeDamage(bigHeadDamager,
                PlayerController.Instance.CenterPos);
            var enemyList =
                bigHeadDamager.FindEnemyTargets(PlayerController.Instance.CenterPos, 2.5f);

            for (int i = enemyList.Count - 1; i >= 0; i--)
            {
                var enemy = enemyList[i];
                if (enemy is BossEnemy)
                {
                    continue;
                }
                // Read before the move to the pool position; otherwise the mushroom would spawn
                // there.
                var pos = enemy.FeetPos;
                FxPlayer.PlayFx("Fx_Player_Drink", pos);
                enemy.transform.position = ObjPool.poolPos;
                BaseEnemy baseEnemy;
                // Example: an enemy with 1200 max HP becomes a large mushroom, and one with
                // exactly 1000 becomes a small one.
                if (enemy.enemyDamageable.MaxHp > 1000)
                {
                     baseEnemy = EnemyManager.Instance.LoadEnemy(largeMushroomData);
                }
                else
                {
                     baseEnemy = EnemyManager.Instance.LoadEnemy(smallMushroomData);
                }
                (baseEnemy as IdleMushroom)?.ResetParamater(enemy);
                // ResetParamater above runs only when the loaded enemy is an IdleMushroom. It
                // receives the old enemy before that enemy dies.
                baseEnemy.InitEnemy(pos);
                
                
                enemy.DieWithOutDeadAnim();
            }
        }

        /// <summary>
        /// Gives every placed non-soldier tower the attack buff. While the buff lasts, towers
        /// spawned later get it through OnTowerSpawn.
        /// </summary>
        private void Poison_Yellow_Blue()
        {
            Debug.Log("Poison_Yellow_Blue");
            foreach (var keeper in item.TowerPickableKeeper.AllPickableKeepers)
            {
                // Keepers without a tower, soldier towers and objects that are not a BaseTower are
                // skipped, here and in the removal pass.
                if(!keeper.HadTower)
                    continue;
                if(keeper.pickable.go is SoldierTower)
                    continue;
                var tower = keeper.pickable.go as BaseTower;
                if (tower == null)
                    continue;
                FxPlayer.PlayFx("Fx_Player_Drink", tower.FeetPos);
                tower.buffable.AddUnstackableBuff<Buff_Map_4_YB_Atk>(tower).StartBuff();
            }
            
            BaseEvent<SceneEventCenter>.Instance.AddListener<BaseTower>("OnTowerSpawn", OnTowerSpawn);
            Mono_Extend.DelayExecute(this, YB_BuffTime, () =>
            {
                // The listener is removed before the removal loop, so no new tower is buffed once
                // the buffs are being stripped.
                BaseEvent<SceneEventCenter>.Instance.RemoveListener<BaseTower>("OnTowerSpawn", OnTowerSpawn);
                foreach (var keeper in item.TowerPickableKeeper.AllPickableKeepers)
                {
                    if(!keeper.HadTower)
                        continue;
                    if(keeper.pickable.go is SoldierTower)
                        continue;
                    var tower = keeper.pickable.go as BaseTower;
                    if (tower == null)
                        continue;
                    FxPlayer.PlayFx("Fx_Player_Drink", tower.FeetPos);
                    tower.buffable.RemoveUnstackableBuff<Buff_Map_4_YB_Atk>();
                }
            });
        }


        /// <summary>
        /// The player entered IceRun in DrinkComplete. After iceRunTime seconds the ice sound stops
        /// and the player returns to Idle.
        /// </summary>
        private void Poison_Blue_Blue()
        {
            Mono_Extend.DelayExecute(this, iceRunTime, () =>
            {
                SingletonSo<AudioFxSo>.Instance.Map_4_Mush_Ice.StopClip();
                FxPlayer.PlayFx("Fx_Player_Drink", PlayerController.Instance.FeetPos);
                PlayerController.Instance.ChangeState(PlayerState.Idle);
            });
        }

        /// <summary>
        /// Deals one range hit around the player. Then each enemy within 2.5 units gets a 0.2
        /// second stun and a direct hit from the same damager, on top of the range hit.
        /// </summary>
        public void BigHeadDamage()
        {
            singleDamagerGo.Damager.SkillCauseRangeDamage(bigHeadDamager,
                PlayerController.Instance.CenterPos);

            var enemyList =
                bigHeadDamager.FindEnemyTargets(PlayerController.Instance.CenterPos, 2.5f);

            for (int i = enemyList.Count - 1; i >= 0; i--)
            {
                var enemy = enemyList[i];
                enemy.StatusContainer.AddAbnormal(StateType.Stun, 0.2f);
                singleDamagerGo.Damager.CauseDamage(bigHeadDamager, enemy.enemyDamageable);
            }
        }

        /// <summary>
        /// Gives each enemy within 1.5 units the Buff_Player_Ice buff, passing the player to
        /// AddUnstackableBuff.
        /// </summary>
        public void FreezeEnemy()
        {
            var enemyList =
                bigHeadDamager.FindEnemyTargets(PlayerController.Instance.CenterPos, 1.5f);

            foreach (var enemy in enemyList)
            {
                enemy.buffable.AddUnstackableBuff<Buff_Player_Ice>(PlayerController.Instance).StartBuff();
            }
        }

        /// <summary>
        /// Listener added by Poison_Yellow_Blue. Soldier towers are skipped, matching the filter
        /// used for towers that were already placed.
        /// </summary>
        private void OnTowerSpawn(BaseTower tower)
        {
            if(tower is SoldierTower)
                return;
            tower.buffable.AddUnstackableBuff<Buff_Map_4_YB_Atk>(tower).StartBuff();
        }
    }
}
