/*
 * Stores six per-level entries of a hero skill, plus the parameters of a summoned unit, and maps
 * the entries onto the base class's Level1 to Level6 properties. Most level classes build their
 * Description by placing their numbers between text fragments from strings. The strings therefore
 * need one more fragment than the number of values inserted.
 */
using data;
using UnityEngine;

namespace so
{
    public class Skill_Hero_Witch_3_Data : HeroSkillData
    {
        [SerializeField] public SummonSkill_Parameter blackSoldier;

        public Skill_Hero_Witch_3_Level_1 Level_1;
        public Skill_Hero_Witch_3_Level_2 Level_2;
        public Skill_Hero_Witch_3_Level_3 Level_3;
        public Skill_Hero_Witch_3_Level_4 Level_4;
        public Skill_Hero_Witch_3_Level_5 Level_5;
        public Skill_Hero_Witch_3_Level_6 Level_6;

        public override SkillDetail Level1
        {
            get => Level_1;
        }

        public override SkillDetail Level2
        {
            get => Level_2;
        }

        public override SkillDetail Level3
        {
            get => Level_3;
        }

        public override SkillDetail Level4
        {
            get => Level_4;
        }

        public override SkillDetail Level5
        {
            get => Level_5;
        }

        public override SkillDetail Level6
        {
            get => Level_6;
        }
    }

    [System.Serializable]
    public class Skill_Hero_Witch_3_Level_1 : DamageValueSkill
    {
        /// <summary>
        /// Needs at least two fragments. For example, "Deal " and " more" with 20 gives "Deal 20
        /// more"; with fewer fragments the indexing fails.
        /// </summary>
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }

    [System.Serializable]
    public class Skill_Hero_Witch_3_Level_2 : HpSkill
    {
        public override string Description => $"{strings[0]}{ExtraHp}{strings[1]}";
    }

    [System.Serializable]
    public class Skill_Hero_Witch_3_Level_3 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [System.Serializable]
    public class Skill_Hero_Witch_3_Level_4 : DefSkill
    {
        /// <summary>
        /// Needs three fragments, placed around the physical and magic defense values.
        /// </summary>
        public override string Description => $"{strings[0]}{PhyDef}{strings[1]}{MagDef}{strings[2]}";
    }

    [System.Serializable]
    public class Skill_Hero_Witch_3_Level_5 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }

    [System.Serializable]
    public class Skill_Hero_Witch_3_Level_6 : ExtraSummonSkill
    {
    }
}
