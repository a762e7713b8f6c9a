/*
 * The Witch hero's first skill. The player aims with a mouse-following checker, and on effect the
 * hero deals area damage at the aimed point, shakes the camera, and plays visuals, sound and a
 * shadow there. Each level hook adjusts one stat: levels 1 and 4 cut the cooldown, 2 and 5 raise
 * attack, 3 adds stun time for each enemy hit, and 6 sets the charge count and refills the
 * charges.
 */
using data;
using game;
using hero;
using other;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;
using item;

namespace skill
{
    public class Skill_Hero_Witch_1 : Skill_Hero_Witch<Skill_Hero_Witch_1_Data>
    {
        private Vector3 targetPos;
        private DamagerSkillParameter damagerSkillParameter;
        private SkillCauseDamager skillCauseDamager;
        private float stunTime;

        protected override void LoadThing()
        {
            damagerSkillParameter = skillData.Damager;
            skillCauseDamager = new SkillCauseDamager(damagerSkillParameter.damagerParameter);
            // OnHit runs once for each damaged target, so the level 3 stun reaches every enemy in
            // the area.
            skillCauseDamager.AddOnDamageEvent(OnHit);
            // At zero stun time, OnHit returns early, so no stun applies until level 3 adds time.
            stunTime = 0;
        }

        protected override void SetLevel_1()
        {
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_2()
        {
            skillCauseDamager.Atk.ExtraValue += data.Level_2.ExtraDamageValue;
        }

        protected override void SetLevel_3()
        {
            stunTime += data.Level_3.Time;
        }

        protected override void SetLevel_4()
        {
            Cd.ExtraValue -= data.Level_4.Time;
        }

        protected override void SetLevel_5()
        {
            skillCauseDamager.Atk.ExtraValue += data.Level_5.ExtraDamageValue;
        }

        protected override void SetLevel_6()
        {
            MaxChargeTimes = data.Level_6.ChargeTimes;
            // Refilling at once makes the new maximum usable immediately.
            CurrentChargeTimes = MaxChargeTimes;
        }

        protected virtual void OnHit(Damageable damageable)
        {
            if (stunTime <= 0) { return; }
            (damageable.go as Enemy.BaseEnemy).StatusContainer.AddAbnormal(StateType.Stun, stunTime);
        }

        protected override void SkillTakeEffect()
        {
            tHero.damager.SkillCauseRangeDamage(skillCauseDamager, targetPos);
            CameraShake.Instance.ShakeCamera(3f, 0.5f);
            tHero.skill_1.Play(targetPos);
            Hero_Audio_Witch.Instance.Hero_Witch_Skill_1_Fx.PlayClip();
            FadeFxPlayer.RandomShadow(targetPos + new Vector3(-0.13f, -0.4f), 1.5f, 2f, 0);
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            SkillChecker.Instance.EnterCheck(skillData.icon);
            // Entry does not store the cursor, so targetPos holds its previous value until the
            // first Checking tick.
            SkillChecker.Instance.FollowMouse();
        }

        protected override void Checking()
        {
            SkillChecker.Instance.FollowMouse();
            targetPos = GameCursor.worldPosition;
        }
    }
}
