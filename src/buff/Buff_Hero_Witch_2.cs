using game;
using so;

namespace buff
{
    /// <summary>
    /// The witch's second skill at level 6: the stunned enemy's defences drop by the level 6
    /// values (PhyDef, MagDef) as long as the stun; Skill_Hero_Witch_2 takes the buff off when
    /// the stun ends.
    /// </summary>
    public class Buff_Hero_Witch_2 : UnstackableBuff
    {
        protected override void BuffDataChange()
        {
            var skillData = other.Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Witch_2") as Skill_Hero_Witch_2_Data;
            buffData.hadDefend = true;
            // The level 6 values are how much the defences drop, e.g. PhyDef 20 gives -20.
            buffData.DefendBuffParameter.Extra_PDef = -skillData.Level_6.PhyDef;
            buffData.DefendBuffParameter.Extra_MDef = -skillData.Level_6.MagDef;
        }

        /// <summary>
        /// The statuses follow the values set above; stop checks the same values, so adds and
        /// removes pair up.
        /// </summary>
        protected override void OnStartBuff()
        {
            if (buffData.DefendBuffParameter.Extra_PDef < 0)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.ArmorBreak);
            }

            if (buffData.DefendBuffParameter.Extra_MDef < 0)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.MagicBreak);
            }
        }

        protected override void OnStopBuff()
        {
            if (buffData.DefendBuffParameter.Extra_PDef < 0)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.ArmorBreak);
            }

            if (buffData.DefendBuffParameter.Extra_MDef < 0)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.MagicBreak);
            }
        }
    }
}
