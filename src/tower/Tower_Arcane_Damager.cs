using data;
using plug;
using so;

namespace tower
{
    /// <summary>
    /// The arcane tower's damager. In form 1 every hit deals Form_1_ExtraDamageRate more, and with
    /// the magic talent 1_0 its ExtraRate more; in form 3 the tower reaches Form_3_ExtraRange
    /// farther.
    /// </summary>
    public class Tower_Arcane_Damager : Tower_Damager
    {
        private readonly Arcane_Tower arcaneTower;
        private readonly Magic_Tower_Talent_1_0 talent_1_0;

        public Tower_Arcane_Damager(IDamager damager, Arcane_Tower tower) : base(damager, tower)
        {
            arcaneTower = tower;
            talent_1_0 = SingletonSo<GameSetting>.Instance.magicTowerTalentTreeData.GetTalent_1_0();
            if (tower.form == 3)
            {
                // The range check collider follows the cause's range.
                normalCauseDamager.AtkRange.ExtraValue += ArcaneTowerTalentAttacker.Form_3_ExtraRange;
            }
        }

        /// <summary>
        /// The rate is added for this hit only and taken back off after it.
        /// </summary>
        protected override void OnTakeDamage(CauseDamager cause, Damageable damageable)
        {
            float extraRate = 0;
            if (arcaneTower.form == 1)
            {
                extraRate += ArcaneTowerTalentAttacker.Form_1_ExtraDamageRate;
            }
            if (talent_1_0 != null)
            {
                extraRate += talent_1_0.ExtraRate;
            }

            cause.Atk.ExtraRate += extraRate;
            base.OnTakeDamage(cause, damageable);
            cause.Atk.ExtraRate -= extraRate;
        }
    }
}
