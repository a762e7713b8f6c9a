/*
 * Abstract damaging skill: once its data is loaded, it builds a SkillCauseDamager from the data's
 * damager parameters and routes every hit to the OnHit hook.
 */
using data;

using plug;
using UnityEngine.Events;

namespace skill
{
	public abstract class Damager_Skill : ABComponentSkill<Damager>
	{
		public DamagerSkillParameter damagerParameter;
		protected SkillCauseDamager  skillCauseDamager;

		protected override void DataInit()
		{
			base.DataInit();
			// Runs only when SetUp found data, so skillData is non-null here.
			damagerParameter = skillData.Damager;
			skillCauseDamager = new SkillCauseDamager(damagerParameter.damagerParameter);
			skillCauseDamager.AddOnDamageEvent(OnHit);
		}

		protected virtual void OnHit(Damageable damageable) { }
	}
}
