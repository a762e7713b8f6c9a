/*
 * Generic base tying Fighter skills to Hero_Fighter and a HeroSkillData subtype.
 */
using hero;
using so;

namespace skill
{
    public class Skill_Hero_Fighter<THeroSkillData> : BaseHeroSkill<Hero_Fighter, THeroSkillData> where THeroSkillData : HeroSkillData
    {

    }
}
