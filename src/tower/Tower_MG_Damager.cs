using data;
using plug;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// The fire-god tower's damager. It counts the normal hits landed in a row on the same enemy
    /// (a new enemy starts over at 0): in form 2 each one in the row adds Form_2_EachExtraRate up
    /// to Form_2_MaxExtraRate, and with the physical talent 2_0 each adds EachExtraAtk attack up to
    /// MaxExtraAtk. In form 1 every hit deals Form_1_ExtraDamageRate more.
    /// </summary>
    public class Tower_MG_Damager : Tower_Damager
    {
        private readonly MG_Tower mgTower;
        private readonly Physical_Tower_Talent_2_0 talent_2_0;

        private Damageable lastHit;
        private int hitsInRow;

        public Tower_MG_Damager(IDamager damager, MG_Tower tower) : base(damager, tower)
        {
            mgTower = tower;
            talent_2_0 = SingletonSo<GameSetting>.Instance.physicalTowerTalentTreeData.GetTalent_2_0();
        }

        /// <summary>
        /// The rate and attack are added for this hit only and taken back off after it. For
        /// example, the fourth hit in a row in form 2 deals 3 * 0.05 = 15% more.
        /// </summary>
        protected override void OnTakeDamage(CauseDamager cause, Damageable damageable)
        {
            if (cause == normalCauseDamager)
            {
                if (damageable == lastHit)
                {
                    hitsInRow++;
                }
                else
                {
                    lastHit = damageable;
                    hitsInRow = 0;
                }
            }

            float extraRate = 0;
            int extraAtk = 0;
            if (mgTower.form == 1)
            {
                extraRate = MGTowerTalentAttacker.Form_1_ExtraDamageRate;
            }
            else if (mgTower.form == 2)
            {
                extraRate = Mathf.Min(hitsInRow * MGTowerTalentAttacker.Form_2_EachExtraRate,
                    MGTowerTalentAttacker.Form_2_MaxExtraRate);
            }
            if (talent_2_0 != null)
            {
                extraAtk = Mathf.Min(hitsInRow * talent_2_0.EachExtraAtk, talent_2_0.MaxExtraAtk);
            }

            cause.Atk.ExtraRate += extraRate;
            cause.Atk.ExtraValue += extraAtk;
            base.OnTakeDamage(cause, damageable);
            cause.Atk.ExtraRate -= extraRate;
            cause.Atk.ExtraValue -= extraAtk;
        }

        public override void OnPushGo()
        {
            base.OnPushGo();
            lastHit = null;
            hitsInRow = 0;
        }
    }
}
