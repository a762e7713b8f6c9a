/*
 * Generic base tying Asuka skills to Hero_Asuka and a HeroSkillData subtype.
 */
using hero;
using so;

namespace skill
{
    public class Skill_Hero_Asuka<THeroSkillData> : BaseHeroSkill<Hero_Asuka, THeroSkillData> where THeroSkillData : HeroSkillData
    {

    }
}
