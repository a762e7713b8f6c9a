using other;
using plug;

namespace Enemy
{
    /// <summary>
    /// Blackhair's damageable: while his physical shield is up (StateType.BlackHairBlockPhy) he
    /// takes nothing from physical hits, and while his magic shield is up
    /// (StateType.BlackHairBlockMage) nothing from magic hits; the other kind hurts him as usual.
    /// </summary>
    public class Map_5_Blackhair_EnemyDamageable : EnemyDamageable
    {
        public Map_5_Blackhair_EnemyDamageable(BaseEnemy enemy) : base(enemy)
        {
        }

        public override int TakeDamage(Damager damager, CauseDamager cause, int damage)
        {
            if (IsBlocked(cause))
            {
                cause.lastHitRealDamage = 0;
                return 0;
            }
            return base.TakeDamage(damager, cause, damage);
        }

        private bool IsBlocked(CauseDamager cause)
        {
            if (cause.isMagicAttack)
            {
                return enemy.StatusContainer.HadState(StateType.BlackHairBlockMage);
            }
            return enemy.StatusContainer.HadState(StateType.BlackHairBlockPhy);
        }
    }
}
