/*
 * Grants a one-shot defense bonus from soldier talent 2_0. BuffDataChange copies the talent's
 * physical and magic defense into the defend parameters, with frequency and duration both set to
 * the talent time. Start adds the Shield state and stop removes it. Without the talent, the
 * parameters keep whatever values they already had.
 */
using UnityEngine;
using data;
using so;
using plug;
using game;


namespace buff
{
    public class Buff_Soldier_BlackKnight_Dead : UnstackableBuff
    {
        private Soldier_Tower_Talent_2_0 talent_2_0;
        protected override void BuffDataChange()
        {
            talent_2_0 = SingletonSo<GameSetting>.Instance.soldierTowerTalentTreeData.GetTalent_2_0();
            if (talent_2_0 == null) return;
            buffData.DefendBuffParameter.Extra_PDef = talent_2_0.PhyDef;
            buffData.DefendBuffParameter.Extra_MDef = talent_2_0.MagDef;
            // isOnce true with isLoop false applies the bonus a single time rather than per tick.
            buffData.DefendBuffParameter.isOnce = true;
            buffData.DefendBuffParameter.isLoop = false;
            buffData.DefendBuffParameter.Frequency = talent_2_0.Time;
            buffData.DefendBuffParameter.Duration = talent_2_0.Time;
        }

        protected override void OnStartBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Shield);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Shield);
        }
    }
}
