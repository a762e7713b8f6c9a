/*
 * Maps the HeroSkillData Level1 to Level6 overrides onto six typed level fields of a hero skill
 * asset. Level 1 derives from TimeSkill and prints its inherited Time between strings[0] and
 * strings[1].
 */
using System;
using UnityEngine;
using strings = Hero_Skill_Language_Data.Skill_Hero_Fighter_3_Data; 

namespace so
{
    public class Skill_Hero_Fighter_3_Data : HeroSkillData
    {
        public Skill_Hero_Fighter_3_Level_1 Level_1;
        public Skill_Hero_Fighter_3_Level_2 Level_2;
        public Skill_Hero_Fighter_3_Level_3 Level_3;
        public Skill_Hero_Fighter_3_Level_4 Level_4;
        public Skill_Hero_Fighter_3_Level_5 Level_5;
        public Skill_Hero_Fighter_3_Level_6 Level_6;
        public override SkillDetail Level1 => Level_1;
        public override SkillDetail Level2 => Level_2;

        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;

        public override SkillDetail Level5 => Level_5;

        public override SkillDetail Level6 => Level_6;
    }

    [Serializable]
    public class Skill_Hero_Fighter_3_Level_1 : TimeSkill
    {
        /// <summary>
        /// Time is declared on TimeSkill, so its value is set on that inherited field in the asset.
        /// </summary>
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }
}
