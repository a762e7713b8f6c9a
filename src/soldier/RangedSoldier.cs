using game.Bullet;
using plug;
using so;
using tool;
using UnityEngine;

namespace soldier
{
    /// <summary>
    /// A soldier that shoots: it closes in only until its target is within its attack range, and
    /// its attack (still the Melee_Atk state) fires its bullet from ShotPoint.
    /// </summary>
    public class RangedSoldier : BaseSoldier, IRangedSoldier
    {
        public BulletData Bullet;

        public BulletData BulletData => Bullet;

        protected Transform shotPoint;

        public Transform ShotPoint => shotPoint;

        /// <summary>
        /// Position and target of the shot, taken when the attack is decided.
        /// </summary>
        protected Vector3 fxPos;

        protected Damageable target;

        protected bool InAtkRange => !VectorThing.DisLongerThan(RealPos, meleeDamager.target.go.RealPos, atkRange);

        private float atkRange => meleeDamager.normalCauseDamager.FinalAtkRange;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            shotPoint = transform.Find("Body").Find("ShotPoint");
        }

        /// <summary>
        /// Aims at the nearest enemy: out of range it walks toward it, in range it shoots when the
        /// attack is off cooldown.
        /// </summary>
        protected override void MeleeAtk()
        {
            meleeDamager.SortEnemy();
            var attackEnemy = meleeDamager.targetEnemy;
            soldierDamageable.FightPos = attackEnemy.RealPos;
            soldierMove.FaceToTarget(attackEnemy.RealPos);
            if (!InAtkRange)
            {
                soldierState = SoldierState.WalkToEnemy;
            }
            else if (!meleeDamager.isAtkCd)
            {
                soldierState = SoldierState.Melee_Atk;
                fxPos = meleeDamager.targetAttackPos;
                target = attackEnemy.enemyDamageable;
            }
            else
            {
                soldierState = SoldierState.Idle;
            }
        }

        protected override void Attack()
        {
            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(Bullet, shotPoint.position, fxPos, target, meleeDamager);
        }
    }
}
