/*
 * Buff that turns undying rage on for the owner's Damageable while active and off when it stops.
 * BuffDataChange caches that component, so it must run before OnStartBuff and OnStopBuff use it.
 */
using buff;
using plug;

namespace other
{
    /// 不死狂 
    public class Buff_UndyingRage : UnstackableBuff
    {
        private Damageable damageable;

        protected override void BuffDataChange()
        {
            damageable = AGOwner.GetAbComponent<Damageable>();
        }

        protected override void OnStartBuff()
        {
            damageable.SetUndyingRage(true);
        }

        protected override void OnStopBuff()
        {
            damageable.SetUndyingRage(false);
        }
    }
}
