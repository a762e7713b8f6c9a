/*
 * A Map 5 ranged soldier that heals allies instead of shooting. It enters Melee_Atk only when the
 * cooldown is over and at least one of the damager's Damageables is below max HP. Its Attack heals
 * the most injured of those Damageables.
 */
using plug;
using tool;
using so;
using game.Bullet;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_Map_5_Priest : Soldier_Map_5_Archer
    {
        protected override void CheckSoldierState()
        {
            if (meleeDamager.isAttackEnemy)
                MeleeAtk();
            else
                InFlagRangeAndNotAtk();
        }

        protected override void MeleeAtk()
        {
            // This runs only when isAttackEnemy holds, and if every candidate is at full HP the
            // soldier idles.
            if (HadLowHpSoldier() && !meleeDamager.isAtkCd)
                soldierState = SoldierState.Melee_Atk;
            else
                soldierState = SoldierState.Idle;
        }

        protected override void Attack()
        {
            FindLowHpSoldier(meleeDamager.Damageables);
        }

        /// <summary>
        /// An empty list, or one with no injured candidate, does nothing. Otherwise it heals the
        /// injured candidate with the lowest CurHp, by the damager's damage value.
        /// </summary>
        private void FindLowHpSoldier(System.Collections.Generic.List<Damageable> damageables)
        {
            if (damageables.Count < 1)
                return;

            Damageable target = null;
            // Example: with candidates at CurHp 50 (not full), 20 (full) and 35 (not full), the
            // full one is skipped and the one at 35 is chosen.
            for (var i = 0; i < damageables.Count; i++)
                if (!damageables[i].isMaxHp && (target == null || damageables[i].CurHp < target.CurHp))
                    target = damageables[i];

            if (target == null)
                return;

            target.GainHealthWithFx(meleeDamager.normalCauseDamager.GetDamage);
        }

        private bool HadLowHpSoldier()
        {
            if (meleeDamager.Damageables.Count < 1)
                return false;

            foreach (var damageable in meleeDamager.Damageables)
                if (!damageable.isMaxHp)
                    return true;

            return false;
        }
    }
}
