/*
 * Runs a boss enemy that adds four skills to its basic attacks: a heavy melee hit, a roll during
 * which it is unstoppable, a bullet shot at a ranged target, and a laser. Each frame,
 * CheckEnemyState picks the next state by priority, and setting CurState plays the matching clip.
 * AnimatorStateEnter sets each state up, and AnimatorStateComplete ends it and starts that skill's
 * cooldown. Each skill needs its ready flag, which stays off until ten seconds after spawn and
 * turns off again for the skill's AtkInterval after every use. The laser also needs a charge,
 * granted once when health first falls to 70% and once at 40%.
 */
using System.Collections.Generic;
using buff;
using DG.Tweening;
using game.Bullet;
using other;
using plug;
using so;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// 地图2的敌人
    /// </summary>
    public class Map_2_Boss : InfantryEnemy, BossEnemy
    {
        /// <summary>
        /// Health fractions that each grant one laser charge. laserTimes holds the charges not yet
        /// spent.
        /// </summary>
        float firstHpPercent = 0.7f;
        float secondHpPercent = 0.4f;
        int laserTimes = 0;

        [SerializeField] float skill_2_LoopTime = 2;
        /// <summary>
        /// Set when a threshold grants its charge, so each threshold grants one at most.
        /// </summary>
        bool firstChangeGot;
        bool secondChangeGot;
        [SerializeField] DamagerParameter skill_1_Parameter;
        SkillCauseDamager skill_1_CauseDamager;
        [SerializeField] DamagerParameter skill_2_Parameter;
        [SerializeField] DamagerParameter skill_3_Parameter;
        [SerializeField] DamagerParameter skill_4_Parameter;
        SkillCauseDamager skill_4_CauseDamager;
        [SerializeField] BulletData bulletData;
        protected Transform shotPoint;

        Enemy_Map_2_Boss_Shot_Damager rangedDamager;
        Enemy_Map_2_Boss_Roll_Damager rollDamager;
        Map_2_BossMove bossMove;
        [SerializeField] BossLaser laser;
        Vector3 laserTargetPos;
        /// <summary>
        /// Per-skill cooldown flags. OnPopObj turns them on, and AnimatorStateComplete turns each
        /// off for its AtkInterval.
        /// </summary>
        bool skill_1_Ready;
        bool skill_2_Ready;
        bool skill_3_Ready;
        bool skill_4_Ready;
        #region Propertys
        /// <summary>
        /// Any skill may start only from Idle or Walk.
        /// </summary>
        public bool skill_CanUse
        {
            get
            {
                Map_2_Boss_State tempState = CurState;
                return tempState == Map_2_Boss_State.Idle || tempState == Map_2_Boss_State.Walk;
            }
        }
        public bool skill_1_CanUse => skill_CanUse && skill_1_Ready;
        /// <summary>
        /// The roll, the shot and the laser are also barred while a roll is running.
        /// </summary>
        public bool skill_2_CanUse => skill_CanUse && skill_2_Ready && !InSkill_2_Working;
        public bool skill_3_CanUse => skill_CanUse && skill_3_Ready && rangedDamager.CanPlayAtkAnim && !InSkill_2_Working;
        public bool skill_4_CanUse => skill_CanUse && skill_4_Ready && rangedDamager.CanPlayAtkAnim && !InSkill_2_Working;
        public bool IsRolling => CurState == Map_2_Boss_State.Skill_2Loop;
        /// <summary>
        /// True from the start of Skill_2Enter to the start of Skill_2Exit. While it is set, moving
        /// is shown as Skill_2Loop instead of Walk.
        /// </summary>
        public bool InSkill_2_Working { get; private set; }
        #endregion
        #region AnimController
        Map_2_Boss_EnemyAnimController map_2_Boss_EnemyAnimController;
        public Map_2_Boss_State CurState
        {
            get => map_2_Boss_EnemyAnimController.bossState;
            private set => map_2_Boss_EnemyAnimController.SetAnim(value);
        }

        #endregion
        /// <summary>
        /// A ShotPoint child under Body is required, because Skill_3 bullets leave from its
        /// position.
        /// </summary>
        protected override void ComponentInit()
        {
            base.ComponentInit();
            skill_1_CauseDamager = new(skill_1_Parameter);
            skill_4_CauseDamager = new(skill_4_Parameter);
            laser.InitLaser();
            shotPoint = transform.Find("Body").Find("ShotPoint");
        }
        /// <summary>
        /// The roll and ranged damagers each get their own parameters and their own child
        /// transform.
        /// </summary>
        protected override void SetEnemyDamager()
        {
            base.SetEnemyDamager();
            soldier.DamagerRealize damagerRealize1 = new(this, skill_2_Parameter);
            soldier.DamagerRealize damagerRealize2 = new(this, skill_3_Parameter);
            rollDamager = new(damagerRealize1, this, transform.Find("RollDamager"));
            rangedDamager = new(damagerRealize2, this, transform.Find("RangedDamager"));
        }
        public void EnableRollDamager(bool enable)
        {
            rollDamager.Enable(enable);
        }
        protected override void SetAnimator()
        {
            map_2_Boss_EnemyAnimController = new(this);
            animator = map_2_Boss_EnemyAnimController;
        }
        protected override void SetEnemyMove()
        {
            bossMove = new(TempParameter.moveableParameter, this);
            enemyMoveable = bossMove;

        }
        /// <summary>
        /// A dead boss skips everything. Otherwise the state is chosen before moving, and the boss
        /// walks to a set target if there is one, or else along the path.
        /// </summary>
        protected override void OnUpdate()
        {
            if (enemyState == EnemyState.Dead)
                return;
            CheckEnemyState();
            if (enemyMoveable.CanMove)
            {
                if (isWalkToTarget)
                    WalkToTarget();
                else
                    WalkToPathPoint();
            }
        }
        /// <summary>
        /// Priority order is the laser, then the ranged shot, then melee choices against a blocking
        /// soldier, then walking or idling.
        /// </summary>
        protected override void CheckEnemyState()
        {
            // The laser fires only on a charge that a threshold of hp has given.
            if (skill_4_CanUse && laserTimes > 0)
            {
                CurState = Map_2_Boss_State.Skill_4;
                return;
            }
            if (skill_3_CanUse)
            {
                // CanPlayAtkAnim is read again after RemoveToCloseEnemy, so the shot can be
                // dropped here and the checks fall through to melee or walking.
                rangedDamager.RemoveToCloseEnemy();
                if (rangedDamager.CanPlayAtkAnim)
                {
                    CurState = Map_2_Boss_State.Skill_3;
                    return;
                }
            }
            if (enemyDamageable.isBlocking)
            {
                // A running Skill_1 is not replaced while the boss is blocked.
                if (CurState == Map_2_Boss_State.Skill_1)
                    return;
                soldier.BaseSoldier tauntSoldier = enemyDamageable.tauntSoldier;
                enemyMoveable.FaceToTarget(enemyDamageable.tauntSoldier.FeetPos);
                if (enemyDamager.isAtkCd || tauntSoldier.soldierState == soldier.SoldierState.WalkToEnemy)
                {
                    CurState = Map_2_Boss_State.Idle;
                }
                else if (tauntSoldier.isInAtkAnim)
                {
                    fxPos = tauntSoldier.CenterPos;

                    // Melee order is Skill_1, then the roll, then a 50/50 pick between the two
                    // basic attacks.
                    if (skill_1_CanUse)
                    {
                        CurState = Map_2_Boss_State.Skill_1;
                    }
                    else if (skill_2_CanUse)
                    {
                        CurState = Map_2_Boss_State.Skill_2Enter;
                    }
                    else
                    {
                        CurState = Extend.RandomBy100Percent(50) ? Map_2_Boss_State.Attack_1 : Map_2_Boss_State.Attack_2;
                    }

                }
            }
            else if (wayPoints.Count > 0)
            {
                if (enemyMoveable.LockMove)
                    CurState = Map_2_Boss_State.Idle;
                else
                {
                    CurState = InSkill_2_Working ? Map_2_Boss_State.Skill_2Loop : Map_2_Boss_State.Walk;
                }
            }
        }
        /// <summary>
        /// Grants laser charges as health thresholds are crossed. Example with MaxHp 1000: health
        /// at or below 700 grants one, and at or below 400 another. A single hit from 800 to 350
        /// passes both checks and grants two.
        /// </summary>
        public override void AfterTakeDamage(Damageable damageable)
        {
            if (enemyState == EnemyState.Dead)
                return;
            if (!firstChangeGot && damageable.CurHp <= damageable.MaxHp * firstHpPercent)
            {
                firstChangeGot = true;
                laserTimes++;
            }
            if (!secondChangeGot && damageable.CurHp <= damageable.MaxHp * secondHpPercent)
            {
                secondChangeGot = true;
                laserTimes++;
            }
        }
        protected override void Attack()
        {
            base.Attack();
        }
        /// <summary>
        /// Heavy melee hit, dealt to the taunting soldier with the skill_1 parameters.
        /// </summary>
        void Skill_1_Attack_Trigger()
        {
            if (enemyDamageable.isTaunt)
            {
                SoldierDamageable tauntDamageable = enemyDamageable.tauntSoldier.soldierDamageable;
                enemyDamager.CauseDamage(skill_1_CauseDamager, tauntDamageable);
            }
        }

        void Skill_2_Attack_Trigger()
        {
        }
        /// <summary>
        /// Roll hits go through the roll damager and its own parameters.
        /// </summary>
        public void CauseRollDamage(Damageable damageable)
        {
            rollDamager.NormalCauseDamage(damageable);
        }
        /// <summary>
        /// Refreshes the ranged target right before firing, then sends a targeted bullet from
        /// ShotPoint that carries rangedDamager for its hit.
        /// </summary>
        void Skill_3_Attack_Trigger()
        {
            rangedDamager.FarthBeforeBulletShot();//开火前再次确认最远的子弹
            BulletManager.Instance.ShotTargetSoldier<TargetBullet>(bulletData, shotPoint.position, rangedDamager.targetAttackPos, rangedDamager);
        }
        /// <summary>
        /// Laser hits use the skill_4 parameters.
        /// </summary>
        public void CauseLaserDamage(Damageable damageable)
        {
            enemyDamager.CauseDamage(skill_4_CauseDamager, damageable);
        }
        /// <summary>
        /// Spends one charge and fires toward the position stored when Skill_4 began.
        /// </summary>
        void Skill_4_Attack_Trigger()
        {
            laserTimes--;
            laser.SetLaser(laserTargetPos, 0.8f);
        }
        bool FindPickableKeeper()
        {
            return VectorThing.FindCircleAllCollider<tower.BaseTower>(CenterPos, 10, game.Other.StaticValue.Layer_SceneInteractive).Count > 0;
        }
        /// <summary>
        /// Left empty, so the base behaviour for dying without an animation does not run for this
        /// boss.
        /// </summary>
        protected override void DieWithOutAnim()
        {

        }
        /// <summary>
        /// Reaching the end point touches the core once. Otherwise curIndex follows the point
        /// reached, one step lower when moving back.
        /// </summary>
        public override void ChangeMoveDir(NavPoint navPoint)
        {
            if (navPoint.type == PointType.End && !isTouchCore)
            {
                TouchCore();
                return;

            }
            if (enemyMoveable.isMoveBack)
            {
                // Example: moving back onto a point with Index 3 sets curIndex to 2, and reaching
                // the start point sets it to 0.
                if (navPoint.type == PointType.Start)
                    curIndex = 0;
                else
                    curIndex = navPoint.Index - 1;
            }
            else
            {
                curIndex = navPoint.Index;
            }
        }
        protected override void OnDeadAnimComplete()
        {
            // The camera death effect plays before the base death handling.
            DeathEffect.Load().SetDeadFxWithCamera(this);
            base.OnDeadAnimComplete();
        }
        /// <summary>
        /// Spawn: plays Appear, shakes the camera, shows the health bar after 1.1 seconds and
        /// enables all four skills after 10 seconds.
        /// </summary>
        public override void OnPopObj()
        {
            base.OnPopObj();
            CurState = Map_2_Boss_State.Appear;
            CameraShake.Instance.ShakeCamera(4, 0.5f);
            this.DelayExecute(1.1f, () => enemyDamageable.worldHpBar.AppearHpBar());
            this.DelayExecute(10, () =>
            {
                skill_1_Ready = true;
                skill_2_Ready = true;
                skill_3_Ready = true;
                skill_4_Ready = true;
            });
        }
        public override void AnimatorStateEnter()
        {
            Map_2_Boss_State tempState = CurState;
            switch (tempState)
            {
                case Map_2_Boss_State.Appear:
                    // The spawn-hide buff added here is removed when the Appear clip completes.
                    buffable.AddUnstackableBuff<Buff_EnemySpawnHide>(this).StartBuff();
                    break;
                case Map_2_Boss_State.Attack_1:
                case Map_2_Boss_State.Attack_2:
                case Map_2_Boss_State.Skill_1:
                    enemyDamager.EnterAttackState();
                    break;
                case Map_2_Boss_State.Skill_3:
                    enemyDamager.EnterAttackState();
                    rangedDamager.EnterAttackState();
                    enemyMoveable.FaceToTarget(rangedDamager.targetAttackPos);
                    break;
                // Releases the boss from the player's grab and makes it unstoppable for the length
                // of the roll.
                case Map_2_Boss_State.Skill_2Enter:
                    Player.PlayerController.Instance.grab.CheckRelease(this);
                    StatusContainer.AddSpecialState(StateType.Unstoppable);
                    InSkill_2_Working = true;
                    break;
                case Map_2_Boss_State.Skill_2Exit:
                    StatusContainer.RemoveSpecialState(StateType.Unstoppable);
                    InSkill_2_Working = false;
                    break;
                // The laser target is taken at clip start so the boss faces the spot that
                // Skill_4_Attack_Trigger later fires at.
                case Map_2_Boss_State.Skill_4:
                    rangedDamager.FarthBeforeBulletShot();//开火前再次确认最远的子弹
                    laserTargetPos = rangedDamager.targetAttackPos;
                    bossMove.FaceToTarget(laserTargetPos);
                    break;
            }
        }
        public override void AnimatorStateComplete()
        {
            Map_2_Boss_State tempState = CurState;
            switch (tempState)
            {
                case Map_2_Boss_State.Appear:
                    buffable.RemoveUnstackableBuff<Buff_EnemySpawnHide>();
                    break;
                // Each single-clip skill returns to Idle and stays unavailable for its parameter's
                // AtkInterval seconds.
                case Map_2_Boss_State.Skill_1:
                    CurState = Map_2_Boss_State.Idle;
                    skill_1_Ready = false;
                    this.DelayExecute(skill_1_Parameter.AtkInterval, () =>
                    {
                        skill_1_Ready = true;
                    });
                    break;
                case Map_2_Boss_State.Skill_3:
                    CurState = Map_2_Boss_State.Idle;
                    skill_3_Ready = false;
                    this.DelayExecute(skill_3_Parameter.AtkInterval, () =>
                    {
                        skill_3_Ready = true;
                    });
                    break;
                case Map_2_Boss_State.Skill_4:
                    CurState = Map_2_Boss_State.Idle;
                    skill_4_Ready = false;
                    this.DelayExecute(skill_4_Parameter.AtkInterval, () =>
                    {
                        skill_4_Ready = true;
                    });
                    break;
                // Starts the roll for skill_2_LoopTime, sets Skill_2Loop at once and schedules
                // Skill_2Exit after the same time.
                case Map_2_Boss_State.Skill_2Enter:
                    bossMove.RollTime(skill_2_LoopTime);
                    this.DelayExecute(skill_2_LoopTime, () =>
                    {
                        CurState = Map_2_Boss_State.Skill_2Exit;
                    });
                    CurState = Map_2_Boss_State.Skill_2Loop;
                    break;
                // The roll's cooldown starts only when Skill_2Exit ends.
                case Map_2_Boss_State.Skill_2Exit:
                    skill_2_Ready = false;
                    this.DelayExecute(skill_2_Parameter.AtkInterval, () =>
                    {
                        skill_2_Ready = true;
                    });
                    CurState = Map_2_Boss_State.Idle;
                    break;
                case Map_2_Boss_State.Dead:
                    OnDeadAnimComplete();
                    break;
                // Looping clips keep their state.
                case Map_2_Boss_State.Walk:
                case Map_2_Boss_State.Skill_2Loop:
                    break;
                // Other clips, such as the basic attacks, return to Idle.
                default:
                    CurState = Map_2_Boss_State.Idle;
                    break;
            }
        }
        void yn()
        {
            List<tower.BaseTower> towers = VectorThing.FindCircleAllCollider<tower.BaseTower>(CenterPos, 10, game.Other.StaticValue.Layer_SceneInteractive);
            towers.SortByDis(CenterPos);
            laserTargetPos = towers[0].CenterPos;
        }
    }

}
