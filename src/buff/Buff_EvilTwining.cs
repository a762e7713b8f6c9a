using game;

namespace buff
{
    /// <summary>
    /// Evil twining (EvilTwining_Skill): roots a character owner while it lasts. Its time and any
    /// other group come from its data.
    /// </summary>
    public class Buff_EvilTwining : UnstackableBuff
    {
        protected override void OnStartBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Root);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Root);
        }
    }
}
