/*
 * Holds one summon setting and six per-level settings for a hero skill as a Unity asset, exposed
 * as SkillDetail by the HeroSkillData overrides. Levels 1 and 4 print the MagDef they inherit from
 * DefSkill. Levels 2, 3 and 5 print ExtraDamageValue from DamageValueSkill, and level 6 declares
 * nothing.
 */
using System;
using UnityEngine;
using data;
using strings = Hero_Skill_Language_Data.Skill_Hero_BlackCat_3_Data;

namespace so
{
    public class Skill_Hero_BlackCat_3_Data : HeroSkillData
    {
        /// <summary>
        /// These summon settings are stored alongside the levels rather than inside any one of
        /// them.
        /// </summary>
        [SerializeField] public SummonSkill_Parameter anubis;
        public Skill_Hero_BlackCat_3_Level_1 Level_1;
        public Skill_Hero_BlackCat_3_Level_2 Level_2;
        public Skill_Hero_BlackCat_3_Level_3 Level_3;
        public Skill_Hero_BlackCat_3_Level_4 Level_4;
        public Skill_Hero_BlackCat_3_Level_5 Level_5;
        public Skill_Hero_BlackCat_3_Level_6 Level_6;
        public override SkillDetail Level1 => Level_1;

        public override SkillDetail Level2 => Level_2;
        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;
        public override SkillDetail Level5 => Level_5;
        public override SkillDetail Level6 => Level_6;
    }


    [Serializable]
    public class Skill_Hero_BlackCat_3_Level_1 : DefSkill
    {
        /// <summary>
        /// Only MagDef is shown; the PhyDef that DefSkill also holds is not printed.
        /// </summary>
        public override string Description => $"{strings[0]}{MagDef}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_3_Level_2 : DamageValueSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_3_Level_3 : DamageValueSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_3_Level_4 : DefSkill
    {
        public override string Description => $"{strings[0]}{MagDef}{strings[1]}";
    }

    [Serializable]
    public class Skill_Hero_BlackCat_3_Level_5 : DamageValueSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }

    [Serializable]

    public class Skill_Hero_BlackCat_3_Level_6 : SkillDetail
    {
        
    }
}
