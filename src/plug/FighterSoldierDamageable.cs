using hero;

namespace plug
{
    /// <summary>
    /// The fighter hero soldier's damageable: with its block rate (percent) it blocks a whole hit,
    /// taking no damage and playing its block (Soldier_Fighter.BlockAttack).
    /// </summary>
    public class FighterSoldierDamageable : SoldierDamageable
    {
        private readonly Soldier_Fighter fighter;

        /// <summary>
        /// Chance in percent of blocking a hit.
        /// </summary>
        private int fighterBlockRate;

        public FighterSoldierDamageable(IDamageable iDamageable, Soldier_Fighter soldier) : base(iDamageable, soldier)
        {
            fighter = soldier;
        }

        public void UpdateBlockRate(int blockRate)
        {
            fighterBlockRate = blockRate;
        }

        /// <summary>
        /// Only a hit that would land can be blocked: none while dead, disabled or invulnerable.
        /// </summary>
        public override int TakeDamage(Damager damager, CauseDamager cause, int damage)
        {
            if (isAlive && EnableDamageable && !isInvulnerability && Extend.RandomBy100Percent(fighterBlockRate))
            {
                cause.lastHitRealDamage = 0;
                fighter.BlockAttack();
                return 0;
            }
            return base.TakeDamage(damager, cause, damage);
        }
    }
}
