/*
 * Generic base tying Fairy skills to Hero_Fairy and a HeroSkillData subtype.
 */
using hero;
using so;

namespace skill
{
    public class Skill_Hero_Fairy<THeroSkillData> : BaseHeroSkill<Hero_Fairy, THeroSkillData> where THeroSkillData : HeroSkillData
    {

    }
}
