using game;
using so;

namespace buff
{
    /// <summary>
    /// The hammer's mark (third skill at level 6) on every enemy the skill 3 attack hits: its
    /// defences drop by the level 6 values (PhyDef, MagDef) while it lasts. Its time comes from
    /// its data.
    /// </summary>
    public class Buff_Hero_Hammer_3_Mark : UnstackableBuff
    {
        protected override void BuffDataChange()
        {
            var skillData = other.Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Hammer_3") as Skill_Hero_Hammer_3_Data;
            buffData.hadDefend = true;
            // The level 6 values are how much the defences drop, e.g. MagDef 15 gives -15.
            buffData.DefendBuffParameter.Extra_PDef = -skillData.Level_6.PhyDef;
            buffData.DefendBuffParameter.Extra_MDef = -skillData.Level_6.MagDef;
        }

        protected override void OnStartBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.HammerMark);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.HammerMark);
        }
    }
}
