using System;

namespace so
{
    /// <summary>
    /// No value of its own; reaching it marks the skill as maxed on the hero.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Alice_3_Level_6 : SkillDetail
    {
    }
}
