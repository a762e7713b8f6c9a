/*
 * Stores six per-level settings of a hero skill as a Unity asset, exposed as SkillDetail through
 * the HeroSkillData level overrides. Levels 1 and 4 carry blockRate, levels 2 and 5 an inherited
 * Time, and level 3 extraPoint. Level 6 declares nothing, and the other levels insert their number
 * between strings[0] and strings[1].
 */
using System;
using UnityEngine;
using strings = Hero_Skill_Language_Data.Skill_Hero_Fighter_2_Data; 

namespace so
{
    public class Skill_Hero_Fighter_2_Data : HeroSkillData
    {
        public Skill_Hero_Fighter_2_Level_1 Level_1;
        public Skill_Hero_Fighter_2_Level_2 Level_2;
        public Skill_Hero_Fighter_2_Level_3 Level_3;
        public Skill_Hero_Fighter_2_Level_4 Level_4;
        public Skill_Hero_Fighter_2_Level_5 Level_5;
        public Skill_Hero_Fighter_2_Level_6 Level_6;
        public override SkillDetail Level1 => Level_1;

        public override SkillDetail Level2 => Level_2;
        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;

        public override SkillDetail Level5 => Level_5;

        public override SkillDetail Level6 => Level_6;
    }

    [Serializable]
    public class Skill_Hero_Fighter_2_Level_1 : SkillDetail
    {
        /// <summary>
        /// This is printed as the raw integer, so 10 appears as "10" with no percent sign added
        /// here.
        /// </summary>
        public int blockRate = 10;

        public override string Description => $"{strings[0]}{blockRate}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fighter_2_Level_2 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fighter_2_Level_3 : SkillDetail
    {
        /// <summary>
        /// The default of 2 seeds new instances only; a value saved in the asset replaces it.
        /// </summary>
        public int extraPoint = 2;

        public override string Description => $"{strings[0]}{extraPoint}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fighter_2_Level_4 : SkillDetail
    {
        public int blockRate = 10;

        public override string Description => $"{strings[0]}{blockRate}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fighter_2_Level_5 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]

    public class Skill_Hero_Fighter_2_Level_6 : SkillDetail
    {
     
    }
}
