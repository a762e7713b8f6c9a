/*
 * Petrifies the owner, using a kill threshold of 15% of max HP. If the owner is already at or
 * below that threshold when the buff starts, ImiDie is called and nothing else happens. Otherwise
 * the owner gets an appear effect, the Stun and Stone states, and a take-damage hook that calls
 * ImiDie once HP falls to the threshold. Stopping plays a disappear effect, unhooks the handler
 * and removes both states. Start relies on BuffDataChange having cached the owner's Damageable.
 */
using data;
using game;
using plug;
using so;
using tower;
using UnityEngine;


namespace buff
{
    public class Buff_Medusa_Stone: UnstackableBuff
    {
        /// <summary>
        /// Overwritten on every start, so the initial 250 is not used by the shown code.
        /// </summary>
        private int seckillHp = 250;
        private static float rate = 0.15f;
        private Damageable damageable;
        private static float idleAnimPlayTime=0.49f;
        protected override void BuffDataChange()
        {
            damageable = AGOwner.GetAbComponent<Damageable>();
        }

        protected override void OnStartBuff()
        {
            // The threshold is recomputed on each start and the cast truncates it, e.g. MaxHp 1000
            // gives 150 and MaxHp 999 gives 149.
            seckillHp = (int)(damageable.MaxHp * rate);
            if (damageable.CurHp<=seckillHp)
            {
                damageable.ImiDie();
                return;
            }
            item.FxPlayer.PlayFx("Fx_MedusaSkill_Appear", AGOwner.CenterPos);
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Stun);
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Stone);
            damageable.AddOnTakeDamageEvent(OnDamage);
        }

        protected override void OnStopBuff()
        {
            item.FxPlayer.PlayFx("Fx_MedusaSkill_Disappear", AGOwner.CenterPos);
            damageable.RemoveOnTakeDamageEvent(OnDamage);
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Stone);
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Stun);
        }

        /// <summary>
        /// The damageable parameter shadows the field; the check compares the damaged target's
        /// current HP with the seckillHp fixed at start.
        /// </summary>
        private void OnDamage(Damager damager, CauseDamager causeDamager, Damageable damageable)
        {
            if (damageable.CurHp <= seckillHp)
            {
                damageable.ImiDie();
            }
        }
    }
}
