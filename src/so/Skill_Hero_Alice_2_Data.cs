namespace so
{
    /// <summary>
    /// Alice's second stance skill: six level entries reached through the base Level1 to Level6.
    /// </summary>
    public class Skill_Hero_Alice_2_Data : HeroSkillData
    {
        public Skill_Hero_Alice_2_Level_1 Level_1;
        public Skill_Hero_Alice_2_Level_2 Level_2;
        public Skill_Hero_Alice_2_Level_3 Level_3;
        public Skill_Hero_Alice_2_Level_4 Level_4;
        public Skill_Hero_Alice_2_Level_5 Level_5;
        public Skill_Hero_Alice_2_Level_6 Level_6;

        public override SkillDetail Level1 => Level_1;
        public override SkillDetail Level2 => Level_2;
        public override SkillDetail Level3 => Level_3;
        public override SkillDetail Level4 => Level_4;
        public override SkillDetail Level5 => Level_5;
        public override SkillDetail Level6 => Level_6;
    }
}
