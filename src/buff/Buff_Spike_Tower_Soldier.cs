/*
 * Buffs a soldier under a spike tower mark. BuffDataChange decides which bonuses apply and records
 * them in hadDefend and hadAtk. Start and stop read the same flags, so the states added match the
 * states removed. Physical defense comes from physical talent 1_2. The attack-rate bonus applies
 * only when the giver is a Spike_Tower in form 3.
 */
using tower;
using plug;
using data;
using buff;
using game;
using so;


namespace buff
{
    public class Buff_Spike_Tower_Soldier : UnstackableBuff
    {
        protected override void BuffDataChange()
        {
            var m_talent_1_2 = SingletonSo<GameSetting>.Instance.physicalTowerTalentTreeData.GetTalent_1_2();
            // Both flags are cleared first, so re-running this without the talent, or with the
            // tower in another form, drops bonuses set on an earlier run.
            buffData.hadDefend = false;
            buffData.hadAtk = false;

            if (m_talent_1_2 != null)
            {
                buffData.hadDefend =true;
                buffData.DefendBuffParameter.Extra_PDef = m_talent_1_2.PhyDef;
            }

            var m_spike_tower =buffGiver as Spike_Tower;

            // A giver that is not a Spike_Tower, or a null giver, fails the cast check and gets no
            // attack bonus.
            if (m_spike_tower!=null&&m_spike_tower.form==3)
            {
                buffData.hadAtk = true;
                buffData.AtkBuffParameter.Extra_AtkRate = SpikeTowerTalentAttacker.Form_3_ExtraDamageRate;
            }
        }


        protected override void OnStartBuff()
        {
            if (buffData.hadDefend)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.ArmorShield);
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
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.ArmorShield);
            }
            if (buffData.hadAtk)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.AttackUp);
            }
        }
    }
}
