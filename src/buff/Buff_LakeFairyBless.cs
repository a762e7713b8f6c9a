using game;

namespace buff
{
    /// <summary>
    /// The lake fairy's blessing on every soldier spawned in the 1-4 challenge. Its defence and
    /// attack groups come from its data; the statuses follow the data's flags, and stop checks the
    /// same flags, so adds and removes pair up.
    /// </summary>
    public class Buff_LakeFairyBless : UnstackableBuff
    {
        protected override void OnStartBuff()
        {
            if (buffData.hadDefend)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Shield);
            }

            if (buffData.hadAtk)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.AttackUp);
            }
        }

        protected override void OnStopBuff()
        {
            if (buffData.hadDefend)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Shield);
            }

            if (buffData.hadAtk)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.AttackUp);
            }
        }
    }
}
