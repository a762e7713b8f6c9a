/*
 * Generic base that binds hammer skills to the Hero_Hammer hero type.
 */
using game;
using hero;
using so;

namespace skill
{
    public class Skill_Hero_Hammer<THeroSkillData> : BaseHeroSkill< Hero_Hammer, THeroSkillData>
        where THeroSkillData : HeroSkillData
    {
    }
}
