/*
 * Generic base that binds SuperPani skills to the Hero_SuperPani hero type.
 */
using hero;
using so;

namespace skill
{
    public class Skill_Hero_SuperPani<THeroSkillData> : BaseHeroSkill<Hero_SuperPani, THeroSkillData>
        where THeroSkillData : HeroSkillData
    {

    }
}
