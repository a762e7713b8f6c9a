/*
 * Generic base that binds witch skills to the Hero_Witch hero type.
 */
using hero;
using so;

namespace skill
{
    public class Skill_Hero_Witch<THeroSkillData> : BaseHeroSkill<Hero_Witch,THeroSkillData>
        where THeroSkillData:HeroSkillData
    {
        
    }
}
