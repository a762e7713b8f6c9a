using System;

namespace so
{
    /// <summary>
    /// The gun hits this many targets at gun levels 4 and 7.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Asuka_1_Level_3 : SkillDetail
    {
        public int level4ExtraAtkNum;
        public int level7ExtraAtkNum;
    }
}
