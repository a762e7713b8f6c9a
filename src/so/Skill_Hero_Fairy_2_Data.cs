/*
 * Stores six per-level settings of a hero skill as a Unity asset, reached through the
 * HeroSkillData level overrides. Most levels print one value between strings[0] and strings[1],
 * but level 3 prints two, using strings[0] to strings[2]. Levels 3 and 6 keep SpeedRate as an
 * integer for the text. They also expose ExtraSpeedRate, its value after the percent() extension,
 * for code that needs the converted number.
 */
using System;
using UnityEngine;
using strings = Hero_Skill_Language_Data.Skill_Hero_Fairy_2_Data; 

namespace so
{
    /// <summary>
    /// 黄英雄2技能数据
    /// </summary>
    public class Skill_Hero_Fairy_2_Data : HeroSkillData
    {
        public Skill_Hero_Fairy_2_Level_1 Level_1;
        public Skill_Hero_Fairy_2_Level_2 Level_2;
        public Skill_Hero_Fairy_2_Level_3 Level_3;
        public Skill_Hero_Fairy_2_Level_4 Level_4;
        public Skill_Hero_Fairy_2_Level_5 Level_5;
        public Skill_Hero_Fairy_2_Level_6 Level_6;
        public override SkillDetail Level1 => Level_1;

        public override SkillDetail Level2 => Level_2;
        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;
        public override SkillDetail Level5 => Level_5;
        public override SkillDetail Level6 => Level_6;
    }

    [Serializable]
    public class Skill_Hero_Fairy_2_Level_1 : DamageValueSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_2_Level_2 : SkillDetail
    {
        public int extraRate = 5;

        public override string Description => $"{strings[0]}{extraRate}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_2_Level_3 : SkillDetail
    {
        public int extraLink = 2;
        /// <summary>
        /// SpeedTime is stored but is not shown in Description.
        /// </summary>
        public float SpeedTime;
        public int SpeedRate;
        /// <summary>
        /// This is recomputed on every read from SpeedRate, so it follows edits to SpeedRate
        /// without being serialized itself.
        /// </summary>
        public float ExtraSpeedRate => SpeedRate.percent();

        /// <summary>
        /// With extraLink 2 and SpeedRate 30, the text is strings[0], "2", strings[1], "30",
        /// strings[2].
        /// </summary>
        public override string Description => $"{strings[0]}{extraLink}{strings[1]}{SpeedRate}{strings[2]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_2_Level_4 : DamageValueSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_Fairy_2_Level_5 : SkillDetail
    {
        public int extraRate = 5;

        public override string Description => $"{strings[0]}{extraRate}{strings[1]}";
    }

    [Serializable]

    public class Skill_Hero_Fairy_2_Level_6 : SkillDetail
    {
        public float SpeedTime;
        public int SpeedRate;
        public float ExtraSpeedRate => SpeedRate.percent();

        public override string Description => $"{strings[0]}{SpeedRate}{strings[1]}";
    }
}
