using System;

namespace so
{
    /// <summary>
    /// The drone's freeze also lowers magic defence by MagicDefDownRate.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Alice_1_Level_6 : SkillDetail
    {
        public int MagicDefDownRate;

        public override string Description => $"{strings[0]}{MagicDefDownRate}{strings[1]}";
    }
}
