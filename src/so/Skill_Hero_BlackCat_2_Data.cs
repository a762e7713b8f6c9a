/*
 * Stores two sprites and six per-level settings for a hero skill as a Unity asset, returned as
 * SkillDetail through the HeroSkillData level overrides. Each level prints one value between
 * strings[0] and strings[1]. That value is either its own field or one inherited from
 * DamageValueSkill, TimeSkill or DefSkill, so all six share the same surrounding text.
 */
using System;
using UnityEngine;
using strings = Hero_Skill_Language_Data.Skill_Hero_BlackCat_2_Data;

namespace so
{
    public class Skill_Hero_BlackCat_2_Data : HeroSkillData
    {
        public Sprite dogSprite;
        public Sprite catSprite;
        public Skill_Hero_BlackCat_2_Level_1 Level_1;
        public Skill_Hero_BlackCat_2_Level_2 Level_2;
        public Skill_Hero_BlackCat_2_Level_3 Level_3;
        public Skill_Hero_BlackCat_2_Level_4 Level_4;
        public Skill_Hero_BlackCat_2_Level_5 Level_5;
        public Skill_Hero_BlackCat_2_Level_6 Level_6;

        public override SkillDetail Level1 => Level_1;
        public override SkillDetail Level2 => Level_2;
        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;
        public override SkillDetail Level5 => Level_5;
        public override SkillDetail Level6 => Level_6;
    }


    [Serializable]
    public class Skill_Hero_BlackCat_2_Level_1 : SkillDetail
    {
        public int ExtraResumeHp;
        public override string Description => $"{strings[0]}{ExtraResumeHp}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_2_Level_2 : DamageValueSkill
    {
        /// <summary>
        /// ExtraDamageValue is inherited from DamageValueSkill, not declared here.
        /// </summary>
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }


    [Serializable]
    public class Skill_Hero_BlackCat_2_Level_3 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_2_Level_4 : DefSkill
    {
        /// <summary>
        /// Only PhyDef is printed; the MagDef value that DefSkill also carries is left out of this
        /// text.
        /// </summary>
        public override string Description => $"{strings[0]}{PhyDef}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_2_Level_5 : SkillDetail
    {
        /// <summary>
        /// Interpolating a float uses the current culture, so 1.5 may print as "1.5" or "1,5".
        /// </summary>
        public float ExtraAtkRange;
        public override string Description => $"{strings[0]}{ExtraAtkRange}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_2_Level_6 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }
}
