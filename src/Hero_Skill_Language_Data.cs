/// <summary>
/// Names the hero skills whose level descriptions are language strings; the older skill data
/// files alias their entry here as "strings". A level entry's Description reads the strings of
/// its own SkillDetail (a member is found before the alias), so these entries hold nothing.
/// </summary>
public static class Hero_Skill_Language_Data
{
    public static class Skill_Hero_Asuka_2_Data
    {
    }

    public static class Skill_Hero_Asuka_3_Data
    {
    }

    public static class Skill_Hero_BlackCat_1_Data
    {
    }

    public static class Skill_Hero_BlackCat_2_Data
    {
    }

    public static class Skill_Hero_BlackCat_3_Data
    {
    }

    public static class Skill_Hero_Fairy_1_Data
    {
    }

    public static class Skill_Hero_Fairy_2_Data
    {
    }

    public static class Skill_Hero_Fairy_3_Data
    {
    }

    public static class Skill_Hero_Fighter_1_Data
    {
    }

    public static class Skill_Hero_Fighter_2_Data
    {
    }

    public static class Skill_Hero_Fighter_3_Data
    {
    }
}
