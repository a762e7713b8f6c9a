/*
 * Base for skills that deal area damage centered on the owner's Damageable. The owner's Damager
 * applies the hit, and a hit effect plays at that spot.
 */
using data;
using game;
using game.manager;
using hero;
using item;
using other;
using plug;
using so;
using UnityEngine;

namespace skill
{
    public abstract class DeadExplosion_Skill : ABComponentSkill<Damageable>
    {
        protected SkillCauseDamager deadExplosionCauseDamager;
        protected Damager damager;

        protected override void DataInit()
        {
            base.DataInit();
            // Overrides the state the base init chose, so the skill is Ready even when no
            // Damageable was found.
            skillState = SkillState.Ready;
            damager = AGOwner.GetAbComponent<Damager>();
            deadExplosionCauseDamager = new SkillCauseDamager(skillData.Damager.damagerParameter);
        }

        protected override void SkillTakeEffect()
        {
            damager.SkillCauseRangeDamage(deadExplosionCauseDamager, plug.transform.position);
            FxPlayer.PlayFx("Fx_Bullet_Pao_Level1_Hit_0", plug.transform);
        }
    }
}
