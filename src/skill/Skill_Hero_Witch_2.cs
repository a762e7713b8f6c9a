/*
 * The Witch hero's second skill, aimed at one Damageable. UseSkill(target) stores a living target
 * and runs the base use, and the skill is usable only once a target is set. On effect the hero
 * deals magic, attack-float damage to that target if it is an enemy. Each hit plays an effect and
 * sound, stuns for stunTime, and from level 6 adds Buff_Hero_Witch_2, which is removed after the
 * stun time. Levels 1 and 4 raise attack, 2 and 5 cut cooldown, and 3 extends the stun.
 */
using buff;
using data;
using Enemy;
using hero;
using item;
using other;
using plug;
using so;
using UnityEngine;

namespace skill
{
    public class Skill_Hero_Witch_2 : Skill_Hero_Witch<Skill_Hero_Witch_2_Data>
    {
        private Damageable damageable;
        private DamagerSkillParameter damagerSkillParameter;
        private SkillCauseDamager skillCauseDamager;
        private float stunTime = 1;
        /// <summary>
        /// The target stays stored after use, so once any target has been given, this extra
        /// condition stays true.
        /// </summary>
        protected override bool SkillCanUse => base.SkillCanUse && damageable != null;
        protected override void LoadThing()
        {
            damagerSkillParameter = skillData.Damager;
            skillCauseDamager = new SkillCauseDamager(damagerSkillParameter.damagerParameter);
            skillCauseDamager.Parameter.IsAtkFloat = true;
            skillCauseDamager.Parameter.IsMagic = true;
            skillCauseDamager.AddOnDamageEvent(OnHit);
            stunTime = 1f;
        }

        protected override void SetLevel_1()
        {
            skillCauseDamager.Atk.ExtraValue += data.Level_1.ExtraDamageValue;
        }

        protected override void SetLevel_2()
        {
            Cd.ExtraValue -= data.Level_2.Time;
        }

        protected override void SetLevel_3()
        {
            stunTime += data.Level_3.Time;
        }

        protected override void SetLevel_4()
        {
            skillCauseDamager.Atk.ExtraValue += data.Level_4.ExtraDamageValue;
        }

        protected override void SetLevel_5()
        {
            Cd.ExtraValue -= data.Level_5.Time;
        }

        protected override void SetLevel_6()
        {
        }

        protected virtual void OnHit(Damageable damageable)
        {
            // SkillTakeEffect damages only BaseEnemy targets, so a hit from this skill arrives
            // here with an enemy.
            BaseEnemy enemy = damageable.go as BaseEnemy;
            FxPlayer.PlayFx("Fx_Hero_Witch_Skill_2", enemy.CenterPos);
            Hero_Audio_Witch.Instance.Hero_Witch_Skill_2_Fx.PlayClip();

            RootEnemy(enemy);

            DefDownEnemy(enemy);
        }

        private void RootEnemy(BaseEnemy enemy)
        {
            enemy.StatusContainer.AddAbnormal(StateType.Stun, stunTime);
        }
        private void DefDownEnemy(BaseEnemy enemy)
        {
            if (level > 5)
            {
                enemy.buffable.AddUnstackableBuff<Buff_Hero_Witch_2>(AGOwner).StartBuff();
            }
            // The removal is scheduled on every hit, even below level 6 when no buff was added;
            // the null check covers an enemy destroyed during the delay.
            Mono_Extend.DelayExecute(enemy, stunTime, () => { if (enemy != null) { enemy.buffable.RemoveUnstackableBuff<Buff_Hero_Witch_2>(); } });
        }

        public void UseSkill(Damageable target)
        {
            // A null or dead target is ignored and leaves the previous target in place.
            if (target == null || !target.isAlive) { return; }
            damageable = target;
            base.UseSkill();
        }
        protected override void SkillTakeEffect()
        {
            if (!(damageable.go is BaseEnemy)) { return; }
            tHero.damager.CauseDamage(skillCauseDamager, damageable);
        }
    }
}
