/*
 * Stores six per-level settings of a hero skill as a Unity asset, exposed as SkillDetail through
 * the HeroSkillData level overrides. Levels 1 and 4 hold extraRange, levels 2 and 5 print their
 * inherited TimeSkill Time, and level 3 holds healPoint. Level 6 declares nothing, and each other
 * level puts its number between strings[0] and strings[1].
 */
using System;
using UnityEngine;
using strings = Hero_Skill_Language_Data.Skill_Hero_Fighter_1_Data; 

namespace so
{
    public class Skill_Hero_Fighter_1_Data : HeroSkillData
    {
        public Skill_Hero_Fighter_1_Level_1 Level_1;
        public Skill_Hero_Fighter_1_Level_2 Level_2;
        public Skill_Hero_Fighter_1_Level_3 Level_3;
        public Skill_Hero_Fighter_1_Level_4 Level_4;
        public Skill_Hero_Fighter_1_Level_5 Level_5;
        public Skill_Hero_Fighter_1_Level_6 Level_6;
        public override SkillDetail Level1 => Level_1;
        public override SkillDetail Level2 => Level_2;

        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;

        public override SkillDetail Level5 => Level_5;

        public override SkillDetail Level6 => Level_6;
    }

    [Serializable]
    public class Skill_Hero_Fighter_1_Level_1 : SkillDetail
    {
        /// <summary>
        /// The float default of 2 prints as "2", not "2.0", because float formatting drops trailing
        /// zeros.
        /// </summary>
        public float extraRange = 2;
        public override string Description => $"{strings[0]}{extraRange}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fighter_1_Level_2 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fighter_1_Level_3 : SkillDetail
    {
        public int healPoint = 50;
        public override string Description => $"{strings[0]}{healPoint}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fighter_1_Level_4 : SkillDetail
    {
        public float extraRange = 2;
        public override string Description => $"{strings[0]}{extraRange}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fighter_1_Level_5 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]

    public class Skill_Hero_Fighter_1_Level_6 : SkillDetail
    {
    

    }
}
