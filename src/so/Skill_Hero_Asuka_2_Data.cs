/*
 * Stores the per-level settings of one hero skill as a Unity asset. Six serializable level objects
 * live in typed fields and are exposed as SkillDetail through the HeroSkillData Level1 to Level6
 * overrides. Each level that overrides Description places one value between strings[0] and
 * strings[1] of the aliased language data, and all of them use those same two pieces.
 */
using System;
using UnityEngine;
using strings = Hero_Skill_Language_Data.Skill_Hero_Asuka_2_Data;

namespace so
{
    public class Skill_Hero_Asuka_2_Data : HeroSkillData
    {
        public Sprite level_1_Image;
        public Sprite level_2_Image;
        public Sprite level_3_Image;
        /// <summary>
        /// The overrides below return these same objects, so a change made through Level_1 or
        /// through Level1 reaches one instance.
        /// </summary>
        public Skill_Hero_Asuka_2_Level_1 Level_1;
        public Skill_Hero_Asuka_2_Level_2 Level_2;
        public Skill_Hero_Asuka_2_Level_3 Level_3;
        public Skill_Hero_Asuka_2_Level_4 Level_4;
        public Skill_Hero_Asuka_2_Level_5 Level_5;
        public Skill_Hero_Asuka_2_Level_6 Level_6;

        public override SkillDetail Level1 => Level_1;
        public override SkillDetail Level2 => Level_2;
        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;
        public override SkillDetail Level5 => Level_5;
        public override SkillDetail Level6 => Level_6;
    }


    [Serializable]
    public class Skill_Hero_Asuka_2_Level_1 : TimeSkill
    {
        /// <summary>
        /// The initializer only seeds new instances, and a value saved in the asset wins. With 10,
        /// the text is strings[0], then "10", then strings[1].
        /// </summary>
        public int Coin = 10;

        public override string Description => $"{strings[0]}{Coin}{strings[1]}";

    }

    [Serializable]
    public class Skill_Hero_Asuka_2_Level_2 : SkillDetail
    {
        public float ExtraAtkRange;
        public override string Description => $"{strings[0]}{ExtraAtkRange}{strings[1]}";
    }


    [Serializable]
    public class Skill_Hero_Asuka_2_Level_3 : SkillDetail
    {
        /// <summary>
        /// This level has no Description override, so its text comes from the base class.
        /// </summary>
        public float level4SkillTime;
        public float level7SkillTime;
        
    }

    [Serializable]
    public class Skill_Hero_Asuka_2_Level_4 : SkillDetail
    {
        public int Coin = 20;
        public override string Description => $"{strings[0]}{Coin}{strings[1]}";

    }

    [Serializable]
    public class Skill_Hero_Asuka_2_Level_5 : SkillDetail
    {
        public float ExtraAtkRange;
        public override string Description => $"{strings[0]}{ExtraAtkRange}{strings[1]}";
    }


    [Serializable]
    public class Skill_Hero_Asuka_2_Level_6 : TimeSkill
    {
     
    }
}
