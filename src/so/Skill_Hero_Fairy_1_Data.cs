/*
 * Stores six per-level settings of a hero skill as a Unity asset, returned as SkillDetail through
 * the HeroSkillData level overrides. Levels 1 and 4 carry extraRange, levels 2 and 5 print
 * ExtraDamageValue inherited from DamageValueSkill, and level 3 carries extraAtkInterval. Level 6
 * declares nothing, and every other level prints its value between strings[0] and strings[1].
 */
using System;
using UnityEngine;
using strings = Hero_Skill_Language_Data.Skill_Hero_Fairy_1_Data; 

namespace so
{
    /// <summary>
    /// 妖精（黄英雄1 技能1数据）
    /// </summary>
    public class Skill_Hero_Fairy_1_Data : HeroSkillData
    {
        public Skill_Hero_Fairy_1_Level_1 Level_1;
        public Skill_Hero_Fairy_1_Level_2 Level_2;
        public Skill_Hero_Fairy_1_Level_3 Level_3;
        public Skill_Hero_Fairy_1_Level_4 Level_4;
        public Skill_Hero_Fairy_1_Level_5 Level_5;
        public Skill_Hero_Fairy_1_Level_6 Level_6;
        public override SkillDetail Level1 => Level_1;

        public override SkillDetail Level2 => Level_2;
        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;
        public override SkillDetail Level5 => Level_5;
        public override SkillDetail Level6 => Level_6;
    }

    [Serializable]
    public class Skill_Hero_Fairy_1_Level_1 : SkillDetail
    {
        /// <summary>
        /// With the default 0.5, the text is strings[0] + "0.5" + strings[1] under a culture that
        /// uses a dot separator. A value saved in the asset overrides this default.
        /// </summary>
        public float extraRange = 0.5f;

        public override string Description => $"{strings[0]}{extraRange}{strings[1]}";
    }
    
    [Serializable]
    public class Skill_Hero_Fairy_1_Level_2 : DamageValueSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_1_Level_3 : SkillDetail
    {
        /// <summary>
        /// The default is 0.8, printed as is; this code adds no unit or sign.
        /// </summary>
        public float extraAtkInterval = 0.8f;
        public override string Description => $"{strings[0]}{extraAtkInterval}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_1_Level_4 : SkillDetail
    {
        public float extraRange = 0.5f;
        public override string Description => $"{strings[0]}{extraRange}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_1_Level_5 : DamageValueSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_1_Level_6 : SkillDetail
    {
       
    }
}
