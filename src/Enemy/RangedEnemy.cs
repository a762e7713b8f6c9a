using game.Bullet;
using so;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// An enemy that shoots: blocked, it fights like any enemy; free, it stops to shoot the
    /// soldiers its damager finds in range and walks on when there are none.
    /// </summary>
    public class RangedEnemy : BaseEnemy
    {
        [SerializeField] protected BulletData bulletData;

        protected Transform shotPoint;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            shotPoint = transform.Find("Body").Find("ShotPoint");
        }

        protected override void CheckEnemyState()
        {
            if (enemyDamageable.isBlocking || !enemyDamager.isAttackEnemy)
            {
                base.CheckEnemyState();
                return;
            }
            enemyMoveable.FaceToTarget(enemyDamager.targetAttackPos);
            enemyState = enemyDamager.isAtkCd ? EnemyState.Idle : EnemyState.Ranged_Atk;
        }

        /// <summary>
        /// The ranged attack fires the bullet at the target; a melee attack hits as BaseEnemy's.
        /// </summary>
        protected override void Attack()
        {
            if (enemyState != EnemyState.Ranged_Atk)
            {
                base.Attack();
                return;
            }
            BulletManager.Instance.ShotTargetSoldier<TargetBullet>(bulletData, shotPoint.position, enemyDamager.targetAttackPos, enemyDamager);
        }
    }
}
