using Enemy;
using other;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// Map_2_Boss's ranged damager (its child "RangedDamager"): what of the attacked side is in its
    /// range, the farthest first. Targets within the boss's melee reach are left to its melee
    /// attacks.
    /// </summary>
    public class Enemy_Map_2_Boss_Shot_Damager : ColliderAttackEnemyDamager
    {
        public Enemy_Map_2_Boss_Shot_Damager(IDamager damager, ASGo go, Transform checkTransform)
            : base(damager, go, checkTransform)
        {
        }

        /// <summary>
        /// Within this distance a target is too close to be shot: the reach of the boss's melee.
        /// </summary>
        private float toCloseDistance => go is BaseEnemy enemy && enemy.enemyDamager != null
            ? enemy.enemyDamager.normalCauseDamager.FinalAtkRange
            : 0;

        /// <summary>
        /// Drops the targets that are too close; the range takes them in again while they stay in
        /// it, so this holds only for the check made right after.
        /// </summary>
        public void RemoveToCloseEnemy()
        {
            float distance = toCloseDistance;
            damageables.RemoveAll(damageable => Vector2.Distance(damageable.go.RealPos, go.RealPos) < distance);
            if (target != null && !damageables.Contains(target))
            {
                target = null;
            }
        }

        /// <summary>
        /// Takes the farthest target again just before the bullet or the laser leaves.
        /// </summary>
        public void FarthBeforeBulletShot()
        {
            SortEnemy();
        }

        protected override void SortDamageables()
        {
            SortByDis(damageables, go.RealPos);
            damageables.Reverse();
        }
    }
}
