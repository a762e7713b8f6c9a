using data;
using plug;
using so;

namespace tower
{
    /// <summary>
    /// The medusa tower's damager. Its Damageables (every enemy in range, in attack order) give
    /// the tower its attack type and its laser targets. In form 1 every hit deals
    /// Form_1_ExtraDamageRate more, and with the magic talent 2_1 its ExtraRate more.
    /// </summary>
    public class Tower_Medusa_Damager : Tower_Damager
    {
        private readonly Medusa_Tower medusaTower;
        private readonly Magic_Tower_Talent_2_1 talent_2_1;

        public Tower_Medusa_Damager(IDamager damager, Medusa_Tower tower) : base(damager, tower)
        {
            medusaTower = tower;
            talent_2_1 = SingletonSo<GameSetting>.Instance.magicTowerTalentTreeData.GetTalent_2_1();
        }

        /// <summary>
        /// The rate is added for this hit only and taken back off after it.
        /// </summary>
        protected override void OnTakeDamage(CauseDamager cause, Damageable damageable)
        {
            float extraRate = 0;
            if (medusaTower.form == 1)
            {
                extraRate += MedusaTowerTalentAttacker.Form_1_ExtraDamageRate;
            }
            if (talent_2_1 != null)
            {
                extraRate += talent_2_1.ExtraRate;
            }

            cause.Atk.ExtraRate += extraRate;
            base.OnTakeDamage(cause, damageable);
            cause.Atk.ExtraRate -= extraRate;
        }
    }
}
