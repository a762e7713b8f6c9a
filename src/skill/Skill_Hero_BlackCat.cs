/*
 * Generic base tying BlackCat skills to Hero_BlackCat and a HeroSkillData subtype.
 */
using hero;
using so;

namespace skill
{
    public class Skill_Hero_BlackCat<THeroSkillData> : BaseHeroSkill<Hero_BlackCat, THeroSkillData> where THeroSkillData : HeroSkillData
    {

    }
}
