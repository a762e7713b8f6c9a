using plug;

namespace tower
{
    /// <summary>
    /// The archer tower's damager: in form 2 every hit deals more, in form 3 hits on floating
    /// enemies do (ArcherTowerTalentAttacker's numbers).
    /// </summary>
    public class Tower_Archer_Damager : Tower_Damager
    {
        private readonly Archer_Tower archerTower;

        public Tower_Archer_Damager(IDamager damager, Archer_Tower tower) : base(damager, tower)
        {
            archerTower = tower;
        }

        /// <summary>
        /// The rate is added for this hit only and taken back off after it.
        /// </summary>
        protected override void OnTakeDamage(CauseDamager cause, Damageable damageable)
        {
            float extraRate = 0;
            if (archerTower.form == 2)
            {
                extraRate = ArcherTowerTalentAttacker.Form_2_ExtraDamageRate;
            }
            else if (archerTower.form == 3 && damageable.isFloat)
            {
                extraRate = ArcherTowerTalentAttacker.Form_3_FloatExtraDamageRate;
            }

            cause.Atk.ExtraRate += extraRate;
            base.OnTakeDamage(cause, damageable);
            cause.Atk.ExtraRate -= extraRate;
        }
    }
}
