/*
 * Blinds the target. Start adds the Blind state and adds Form_1_BlindRate to the normal hit rate's
 * ExtraValue on the owner's Damager; stop removes the state and subtracts the same amount. The
 * Damager is looked up in BuffDataChange, and owners without one get only the state.
 */
using UnityEngine;
using tower;
using game;
using plug;
using data;


namespace buff
{
    public class Buff_PrismBlind : UnstackableBuff
    {
        private Damager damager;

        protected override void BuffDataChange()
        {
            damager = buffOwner.go.GetAbComponent<Damager>();
        }

        protected override void OnStartBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Blind);
            if (damager != null)
            {
                // The subtraction on stop uses the same constant, so a matched start and stop
                // leave ExtraValue where it was.
                damager.normalCauseDamager.HitRate.ExtraValue += PrismTowerTalentAttacker.Form_1_BlindRate;
            }
        }

        protected override void OnStopBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Blind);
            if (damager != null)
            {
                damager.normalCauseDamager.HitRate.ExtraValue -= PrismTowerTalentAttacker.Form_1_BlindRate;
            }
        }
    }
}
