/*
 * Shared base for FireDragon skills, making each of them also require heroCanMove.
 */
using hero;
using item;
using other;
using so;
using UnityEngine;

namespace skill
{
    public partial class Skill_Hero_FireDragon<THeroSkillData> : BaseHeroSkill<Hero_FireDragon, THeroSkillData> where THeroSkillData : HeroSkillData
    {
        protected override bool SkillCanUse => base.SkillCanUse && hero.heroCanMove;
    }
}
