using Enemy;
using other;
using soldier;

namespace plug
{
    /// <summary>
    /// A soldier's damager. The soldier holds one enemy at a time (attackEnemy): asked whether it
    /// has an enemy, it keeps the one it holds while that one lives, otherwise it takes the nearest
    /// enemy in its range that no soldier blocks yet (any enemy in range when all are blocked) and
    /// taunts it, so that enemy stops to fight it. Floating and unstoppable enemies are not taken
    /// that way; EnemyTaunt holds any enemy it is given. Shooting soldiers hold none.
    /// </summary>
    public class Soldier_Damager : ColliderAttackEnemyDamager
    {
        public BaseSoldier baseSoldier { get; }

        /// <summary>
        /// The enemy the soldier holds and fights.
        /// </summary>
        public BaseEnemy attackEnemy { get; private set; }

        public Soldier_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
            baseSoldier = go as BaseSoldier;
        }

        /// <summary>
        /// A shooting soldier (IRangedSoldier) holds no enemy: it has something to attack while
        /// anything of the side it attacks is in its range.
        /// </summary>
        private bool isRanged => baseSoldier is IRangedSoldier;

        public override bool isAttackEnemy
        {
            get
            {
                if (isRanged)
                {
                    return base.isAttackEnemy;
                }
                CheckAttackEnemy();
                return attackEnemy != null;
            }
        }

        /// <summary>
        /// The enemy held comes first, then the nearest.
        /// </summary>
        protected override void SortDamageables()
        {
            base.SortDamageables();
            if (attackEnemy != null && damageables.Remove(attackEnemy.enemyDamageable))
            {
                damageables.Insert(0, attackEnemy.enemyDamageable);
            }
        }

        public override void SortEnemy()
        {
            base.SortEnemy();
            if (attackEnemy != null && IsHoldable(attackEnemy))
            {
                target = attackEnemy.enemyDamageable;
                _targetAttackPos = target.go.CenterPos;
            }
        }

        /// <summary>
        /// A normal attack on the enemy held, else on the target.
        /// </summary>
        public void MeleeTargetCauseDamage()
        {
            if (attackEnemy != null && IsHoldable(attackEnemy))
            {
                NormalCauseDamage(attackEnemy.enemyDamageable);
                return;
            }
            if (target != null)
            {
                NormalCauseDamage(target);
            }
        }

        /// <summary>
        /// Holds enemy and taunts it: the enemy stops to fight this soldier unless another soldier
        /// blocks it already.
        /// </summary>
        public void EnemyTaunt(BaseEnemy enemy)
        {
            if (attackEnemy != null && attackEnemy != enemy)
            {
                SoldierRemoveTaunt();
            }
            attackEnemy = enemy;
            target = enemy.enemyDamageable;
            _targetAttackPos = enemy.CenterPos;
            enemy.enemyDamageable.Taunt(baseSoldier);
        }

        /// <summary>
        /// Lets go of the enemy held; it walks on unless another soldier still holds it.
        /// </summary>
        public void SoldierRemoveTaunt()
        {
            if (attackEnemy != null)
            {
                attackEnemy.enemyDamageable.RemoveTaunt(baseSoldier);
            }
            attackEnemy = null;
            target = null;
        }

        public override void Clear()
        {
            SoldierRemoveTaunt();
            base.Clear();
        }

        private void CheckAttackEnemy()
        {
            if (attackEnemy != null && !IsHoldable(attackEnemy))
            {
                SoldierRemoveTaunt();
            }
            if (attackEnemy != null || CantAtk)
            {
                return;
            }
            UpdateDamageables();
            SortDamageables();
            BaseEnemy free = null;
            BaseEnemy any = null;
            foreach (var damageable in damageables)
            {
                if (!(damageable.go is BaseEnemy enemy) || !enemy.enemyDamageable.CanBeTaunt)
                {
                    continue;
                }
                if (any == null)
                {
                    any = enemy;
                }
                if (!enemy.enemyDamageable.isTaunt)
                {
                    free = enemy;
                    break;
                }
            }
            var taken = free != null ? free : any;
            if (taken != null)
            {
                EnemyTaunt(taken);
            }
        }

        /// <summary>
        /// An enemy is held while it lives and is in the scene.
        /// </summary>
        private static bool IsHoldable(BaseEnemy enemy)
        {
            return enemy.IsActive && enemy.enemyDamageable.isAlive;
        }
    }
}
