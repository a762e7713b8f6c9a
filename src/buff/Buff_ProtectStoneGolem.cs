/*
 * Shields the owner on behalf of the giver. Start sets the block rate and hooks the owner's damage
 * event; stop passes the negated rate and unhooks. Each hit on the owner plays a defense effect.
 * The giver's Damager then deals the hit's last real damage times blockRate to the giver's own
 * Damageable. If the giver is a ProtectStoneGolem, its color hue is shifted as well.
 */
using game;
using plug;
using UnityEngine;

namespace buff
{
    public class Buff_ProtectStoneGolem : UnstackableBuff
    {
        private static float blockRate = 1f;
        private Damageable damageable;
        private Damager damager;
        protected override void BuffDataChange()
        {
            damageable = AGOwner.GetAbComponent<Damageable>();
            // The Damager comes from the giver, not the owner, so the redirected damage is dealt
            // by the giver.
            damager = buffGiver.GetAbComponent<Damager>();
        }

        protected override void OnStartBuff()
        {
            base.OnStartBuff();
            damageable.SetBlockRate(blockRate);
            damageable.AddOnTakeDamageEvent(OnDamage);
        }

        protected override void OnStopBuff()
        {
            base.OnStopBuff();
            damageable.SetBlockRate(-blockRate);
            damageable.RemoveOnTakeDamageEvent(OnDamage);
        }

        private void OnDamage(Damager damager, CauseDamager causeDamager, Damageable damageable)
        {
            item.FxPlayer.PlayFx("Fx_ArrowDefense", damageable.go.CenterPos);
            // With blockRate 1, a hit whose lastHitRealDamage is 37 sends 37 to the giver; the int
            // cast truncates any fraction.
            var m_damage = (int)(causeDamager.lastHitRealDamage * blockRate);
            var m_damageable = buffGiver.GetAbComponent<Damageable>();
            // A giver without a Damageable gets no damage, but the hue shift below still runs.
            if (m_damageable != null)
            {
                damager.CauseDamage(damager.normalCauseDamager, m_damageable, m_damage);
            }

            var golem = buffGiver as Enemy.ProtectStoneGolem;
            if (golem != null)
            {
                golem.ColorHueShift();
            }
        }
    }
}
