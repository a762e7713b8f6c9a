using data;
using game.manager;
using hero;
using other;
using plug;
using so;
using UnityEngine;

namespace skill
{
	/// <summary>
	/// Hero_Alice 技能抽象
	/// </summary>
	public class Skill_Hero_Alice<THeroSkillData> : BaseHeroSkill<Hero_Alice, THeroSkillData> where THeroSkillData : HeroSkillData
	{
	}
}
