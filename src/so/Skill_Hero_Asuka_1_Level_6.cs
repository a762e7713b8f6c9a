using System;

namespace so
{
    /// <summary>
    /// No value of its own.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Asuka_1_Level_6 : SkillDetail
    {
    }
}
