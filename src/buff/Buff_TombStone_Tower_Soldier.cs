/*
 * Gives soldiers 20 extra magic defense and the MagicShield state when magic talent 2_2 is
 * present. hadDefend links the data setup to start and stop, so the state is only added and
 * removed when the bonus applies.
 */
using tower;
using game;
using plug;
using UnityEngine;
using so;
using data;


namespace buff
{
    public class Buff_TombStone_Tower_Soldier : UnstackableBuff
    {
        protected override void BuffDataChange()
        {
            if (SingletonSo<GameSetting>.Instance.magicTowerTalentTreeData.GetTalent_2_2() != null)
            {
                buffData.hadDefend = true;
                buffData.DefendBuffParameter.Extra_MDef = 20;
            }
        }

        protected override void OnStartBuff()
        {
            if (buffData.hadDefend)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.MagicShield);
            }
        }

        protected override void OnStopBuff()
        {
            if (buffData.hadDefend)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.MagicShield);
            }
        }
    }
}
