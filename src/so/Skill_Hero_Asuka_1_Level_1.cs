using System;

namespace so
{
    /// <summary>
    /// Each gun upgrade costs Coin less.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Asuka_1_Level_1 : SkillDetail
    {
        public int Coin;

        public override string Description => $"{strings[0]}{Coin}{strings[1]}";
    }
}
