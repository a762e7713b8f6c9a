/*
 * A Map 5 soldier that attacks at range. When its damager has an enemy, it sorts the enemies,
 * faces the chosen one, and then walks toward it, starts Melee_Atk, or idles while on cooldown.
 * The target and its attack position are stored when the attack is chosen. Attack later fires a
 * TargetBullet at them from the ShotPoint child.
 */
using plug;
using tool;
using so;
using game.Bullet;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_Map_5_Archer : Map_5_Soldier, IRangedSoldier
    {
        public BulletData Bullet;
        public BulletData BulletData => Bullet;


        protected UnityEngine.Transform shotPoint;
        public UnityEngine.Transform ShotPoint => shotPoint;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            // Requires a "Body" child that holds a "ShotPoint" child, because the second Find is
            // called on whatever the first one returns.
            shotPoint = transform.Find("Body").Find("ShotPoint");
        }

        protected UnityEngine.Vector3 fxPos;
        protected Damageable target;

        public override bool isInAtkAnim => soldierState == SoldierState.Melee_Atk;


        protected override void SetAnimator() => animator = new RangedSoldierAnimController(this);

        /// <summary>
        /// The soldier counts as too far once it is more than 0.1 units from FightPos, which
        /// MeleeAtk sets to the enemy's position.
        /// </summary>
        protected override bool ToFarWithEnemy => VectorThing.DisLongerThan(RealPos, soldierDamageable.FightPos, 0.1f);
        protected bool InAtkRange => !VectorThing.DisLongerThan(RealPos, meleeDamager.target.go.RealPos, atkRange);
        private float atkRange => meleeDamager.normalCauseDamager.FinalAtkRange;

        protected override void CheckSoldierState()
        {
            if (meleeDamager.isAttackEnemy)
                MeleeAtk();
            else
                InFlagRangeAndNotAtk();
        }

        protected override void MeleeAtk()
        {
            meleeDamager.SortEnemy();

            var attackEnemy = meleeDamager.targetEnemy;
            soldierDamageable.FightPos = attackEnemy.RealPos;
            soldierMove.FaceToTarget(attackEnemy.RealPos);

            if (!InAtkRange) // 攻击距离不够就移动过去
                soldierState = SoldierState.WalkToEnemy;
            else if (!meleeDamager.isAtkCd)
            {
                soldierState = SoldierState.Melee_Atk;
                // Attack runs later and uses these stored values, not the damager's state at that
                // time.
                fxPos = meleeDamager.targetAttackPos;
                target = attackEnemy.enemyDamageable;
            }
            else
                soldierState = SoldierState.Idle;
        }

        protected override void Attack()
        {
            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(Bullet, shotPoint.position, fxPos, target, meleeDamager);
        }

        /// <summary>
        /// The damager enters its attack state only when the animator enters while the soldier is
        /// in Melee_Atk.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            if (soldierState == SoldierState.Melee_Atk)
                meleeDamager.EnterAttackState();
        }
    }
}
