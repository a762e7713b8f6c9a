using buff;
using data;
using Enemy;
using game.Bullet;
using hero;
using other;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace skill
{
    /// <summary>
    /// Base class tying fire-dragon skills to their hero type.
    /// </summary>
    public partial class Skill_Hero_FireDragon<THeroSkillData> : BaseHeroSkill<Hero_FireDragon, THeroSkillData>
        where THeroSkillData : HeroSkillData
    {
    }
}
