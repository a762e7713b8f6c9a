using game;

namespace buff
{
    /// <summary>
    /// The yellow-blue potion (Map4Thing) raises the attack of every placed non-soldier tower until
    /// Map4Thing takes it off again. The attack group comes from its data.
    /// </summary>
    public class Buff_Map_4_YB_Atk : UnstackableBuff
    {
        protected override void OnStartBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.TowerAtkUp);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.TowerAtkUp);
        }
    }
}
