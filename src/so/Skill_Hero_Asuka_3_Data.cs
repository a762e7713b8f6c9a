/*
 * Stores the six per-level settings of another hero skill, exposed as SkillDetail through the
 * HeroSkillData level overrides. Levels 1 and 4 each declare ExtraDamage, and levels 2 and 5 each
 * declare extraTime. Each of these levels renders its number between the same strings[0] and
 * strings[1] pieces, so paired levels differ in text only by that number.
 */
using System;
using UnityEngine;
using strings = Hero_Skill_Language_Data.Skill_Hero_Asuka_3_Data;

namespace so
{
    public class Skill_Hero_Asuka_3_Data : HeroSkillData
    {
        public Skill_Hero_Asuka_3_Level_1 Level_1;
        public Skill_Hero_Asuka_3_Level_2 Level_2;
        public Skill_Hero_Asuka_3_Level_3 Level_3;
        public Skill_Hero_Asuka_3_Level_4 Level_4;
        public Skill_Hero_Asuka_3_Level_5 Level_5;
        public Skill_Hero_Asuka_3_Level_6 Level_6;
        public override SkillDetail Level1 => Level_1;
        public override SkillDetail Level2 => Level_2;
        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;
        public override SkillDetail Level5 => Level_5;
        public override SkillDetail Level6 => Level_6;
    }


    [Serializable]
    public class Skill_Hero_Asuka_3_Level_1 : SkillDetail
    {
        /// <summary>
        /// This seeds new instances only, and the value saved in the asset replaces it.
        /// </summary>
        public int ExtraDamage = 10;
        public override string Description => $"{strings[0]}{ExtraDamage}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Asuka_3_Level_2 : SkillDetail
    {
        public int extraTime;
        public override string Description => $"{strings[0]}{extraTime}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Asuka_3_Level_3 : TimeSkill
    {
        /// <summary>
        /// Time comes from the TimeSkill base, so this text shows the duration set there.
        /// </summary>
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Asuka_3_Level_4 : SkillDetail
    {
        public int ExtraDamage = 10;
        public override string Description => $"{strings[0]}{ExtraDamage}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Asuka_3_Level_5 : SkillDetail
    {
        public int extraTime;
        public override string Description => $"{strings[0]}{extraTime}{strings[1]}";
    }

    [Serializable]

    public class Skill_Hero_Asuka_3_Level_6 : SkillDetail
    {
        /// <summary>
        /// This level has no Description override, so the base class supplies its text.
        /// </summary>
        public int speed;
    }
}
