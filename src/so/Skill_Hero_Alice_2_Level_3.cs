using System;

namespace so
{
    /// <summary>
    /// The mark's damage gains ExtraDamage.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Alice_2_Level_3 : SkillDetail
    {
        public int ExtraDamage;

        public override string Description => $"{strings[0]}{ExtraDamage}{strings[1]}";
    }
}
