using System;

namespace so
{
    /// <summary>
    /// No value of its own.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Alice_1_Level_2 : SkillDetail
    {
    }
}
