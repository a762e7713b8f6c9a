using game;

namespace buff
{
    /// <summary>
    /// The 1-5 boss's second stage strengthens every enemy on the field and every one spawned
    /// after it. Its groups (attack, defence, speed) come from its data; the statuses follow the
    /// data's flags, and stop checks the same flags, so adds and removes pair up.
    /// </summary>
    public class Buff_Level_1_5_Boss_Stage2 : UnstackableBuff
    {
        protected override void OnStartBuff()
        {
            if (buffData.hadAtk)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.AttackUp);
            }

            if (buffData.hadDefend)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Shield);
            }
        }

        protected override void OnStopBuff()
        {
            if (buffData.hadAtk)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.AttackUp);
            }

            if (buffData.hadDefend)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Shield);
            }
        }
    }
}
