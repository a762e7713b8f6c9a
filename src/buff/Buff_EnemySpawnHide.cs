using plug;

namespace buff
{
    /// <summary>
    /// An enemy that is still coming out (out of the 4-3 castle gate, or the map 2 boss during its
    /// appearance) can be neither found nor hurt while it lasts. Its time comes from its data; the
    /// map 2 boss takes it off itself when its appearance ends.
    /// </summary>
    public class Buff_EnemySpawnHide : UnstackableBuff
    {
        private Damageable damageable;

        protected override void BuffDataChange()
        {
            damageable = AGOwner.GetAbComponent<Damageable>();
        }

        protected override void OnStartBuff()
        {
            damageable.Enable(false);
            damageable.SetInvulnerability(true);
        }

        protected override void OnStopBuff()
        {
            damageable.Enable(true);
            damageable.SetInvulnerability(false);
        }
    }
}
