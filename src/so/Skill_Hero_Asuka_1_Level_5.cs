using System;

namespace so
{
    /// <summary>
    /// The gun's attack range grows by ExtraAtkRange.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Asuka_1_Level_5 : SkillDetail
    {
        public float ExtraAtkRange;

        public override string Description => $"{strings[0]}{ExtraAtkRange}{strings[1]}";
    }
}
