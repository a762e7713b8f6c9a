using game;
using so;

namespace buff
{
    /// <summary>
    /// The hammer's first skill from level 3: his soldier's attack rises by the level 3
    /// ExtraDamageRate (in percent) for the level 3 Time.
    /// </summary>
    public class Buff_Hero_Hammer_1 : UnstackableBuff
    {
        protected override void BuffDataChange()
        {
            var skillData = other.Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Hammer_1") as Skill_Hero_Hammer_1_Data;
            buffData.hadAtk = true;
            // ExtraDamageRate 30 gives an attack rate of +0.3.
            buffData.AtkBuffParameter.Extra_AtkRate = skillData.Level_3.ExtraDamageRate.percent();
            // Runs once, with Frequency and Duration both the level 3 Time.
            buffData.AtkBuffParameter.isOnce = true;
            buffData.AtkBuffParameter.isLoop = false;
            buffData.AtkBuffParameter.Frequency = skillData.Level_3.Time;
            buffData.AtkBuffParameter.Duration = skillData.Level_3.Time;
        }

        protected override void OnStartBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.AttackUp);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.AttackUp);
        }
    }
}
