using game;

namespace buff
{
    /// <summary>
    /// Hit by an ice missile of the map 3 skills (Map3Thing): the owner is iced while it lasts;
    /// the slow and the time come from its data.
    /// </summary>
    public class Buff_IceMissile : UnstackableBuff
    {
        protected override void OnStartBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Ice);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Ice);
        }
    }
}
