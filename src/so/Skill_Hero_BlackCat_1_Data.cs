/*
 * Holds summon parameters and six per-level settings for a hero skill as a Unity asset, with the
 * levels reached through the HeroSkillData Level1 to Level6 overrides. Five of the six levels
 * derive from TimeSkill and print only their Time between strings[0] and strings[1], so their text
 * differs only by that number. Level 3 prints ExtraSoldierCount instead.
 */
using System;
using UnityEngine;
using data;
using strings = Hero_Skill_Language_Data.Skill_Hero_BlackCat_1_Data;

namespace so
{
    /// <summary>
    /// 黑猫英雄技能1数据
    /// </summary>
    public class Skill_Hero_BlackCat_1_Data : HeroSkillData
    {
        /// <summary>
        /// These are two summon settings, each a SummonSkill_Parameter stored in the same asset as
        /// the levels.
        /// </summary>
        [SerializeField] public SummonSkill_Parameter dog;
        [SerializeField] public SummonSkill_Parameter cat;
        public Skill_Hero_BlackCat_1_Level_1 Level_1;
        public Skill_Hero_BlackCat_1_Level_2 Level_2;
        public Skill_Hero_BlackCat_1_Level_3 Level_3;
        public Skill_Hero_BlackCat_1_Level_4 Level_4;
        public Skill_Hero_BlackCat_1_Level_5 Level_5;
        public Skill_Hero_BlackCat_1_Level_6 Level_6;
        public override SkillDetail Level1 => Level_1;

        public override SkillDetail Level2 => Level_2;
        public override SkillDetail Level3 => Level_3;

        public override SkillDetail Level4 => Level_4;
        public override SkillDetail Level5 => Level_5;
        public override SkillDetail Level6 => Level_6;
    }
    
    
    [Serializable]
    public class Skill_Hero_BlackCat_1_Level_1 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_1_Level_2 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_1_Level_3 : SkillDetail
    {
        /// <summary>
        /// This is printed as an integer, so with 2 the text is strings[0], "2", strings[1].
        /// </summary>
        public int ExtraSoldierCount;
        public override string Description => $"{strings[0]}{ExtraSoldierCount}{strings[1]}";
    }

    [Serializable]

    public class Skill_Hero_BlackCat_1_Level_4 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_1_Level_5 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }
    [Serializable]
    public class Skill_Hero_BlackCat_1_Level_6 : TimeSkill
    {
        /// <summary>
        /// Range starts at 3 but is not part of this level's text, which shows only Time.
        /// </summary>
        public float Range = 3;
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }
}
