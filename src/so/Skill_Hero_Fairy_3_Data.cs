/*
 * Stores six per-level settings of a hero skill as a Unity asset, returned as SkillDetail through
 * the HeroSkillData level overrides. Level 1 prints its inherited Time, and each other level
 * prints one declared field. Every level places its value between the same strings[0] and
 * strings[1] pieces, so levels 2 and 4, which both hold extraAtkInterval, differ in text only by
 * that number.
 */
using System;
using UnityEngine;
using strings = Hero_Skill_Language_Data.Skill_Hero_Fairy_3_Data; 

namespace so
{
    /// <summary>
    /// 黄英雄 技能3
    /// </summary>
    public class Skill_Hero_Fairy_3_Data : HeroSkillData
    {
        public Skill_Hero_Fairy_3_Level_1 Level_1;
        public Skill_Hero_Fairy_3_Level_2 Level_2;
        public Skill_Hero_Fairy_3_Level_3 Level_3;
        public Skill_Hero_Fairy_3_Level_4 Level_4;
        public Skill_Hero_Fairy_3_Level_5 Level_5;
        public Skill_Hero_Fairy_3_Level_6 Level_6;
        public override SkillDetail Level1 => Level_1;
        public override SkillDetail Level2 => Level_2;

        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;

        public override SkillDetail Level5 => Level_5;
        public override SkillDetail Level6 => Level_6;
    }

    [Serializable]
    public class Skill_Hero_Fairy_3_Level_1 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_3_Level_2 : SkillDetail
    {
        /// <summary>
        /// Defaults seed new instances only: 0.2 here and 0.4 at level 4, each replaced by any
        /// value saved in the asset.
        /// </summary>
        public float extraAtkInterval = 0.2f;
        public override string Description => $"{strings[0]}{extraAtkInterval}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_3_Level_3 : SkillDetail
    {
        public int extraNum = 2;
        public override string Description => $"{strings[0]}{extraNum}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_3_Level_4 : SkillDetail
    {
        public float extraAtkInterval = 0.4f;
        public override string Description => $"{strings[0]}{extraAtkInterval}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_3_Level_5 : SkillDetail
    {
        public float extraAtkRange = 0.5f;
        public override string Description => $"{strings[0]}{extraAtkRange}{strings[1]}";
    }

    [Serializable]

    public class Skill_Hero_Fairy_3_Level_6 : SkillDetail
    {
        /// <summary>
        /// This integer is printed raw, so with the default 20 the text is strings[0], "20",
        /// strings[1].
        /// </summary>
        public int extraRate = 20;
        public override string Description => $"{strings[0]}{extraRate}{strings[1]}";
    }
}
