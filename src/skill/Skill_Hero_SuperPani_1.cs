/*
 * Ground strike for SuperPani aimed with the cursor. Checking stores the cursor position,
 * SkillTakeEffect starts the soldier's animation facing it, and Skill_CauseDamage plays the effect
 * there and deals range damage at each child point of the effect in turn. Damage ignores defence
 * and stuns each target hit for two seconds.
 */
using data;
using Enemy;
using game;
using hero;
using item;
using other;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace skill
{
    public class Skill_Hero_SuperPani_1 : Skill_Hero_SuperPani<Skill_Hero_SuperPani_1_Data>
    {
        private Vector3 targetPos;

        private DamagerSkillParameter damagerSkillParameter;
        private SkillCauseDamager skillCauseDamager;
        
        private float stunTime;

        protected override void LoadThing()
        {
            damagerSkillParameter = skillData.Damager;
            skillCauseDamager = new SkillCauseDamager(damagerSkillParameter.damagerParameter);
            skillCauseDamager.isIgnoreDef = true;
            // OnHit runs on every damage event, so each hit applies the stun.
            skillCauseDamager.AddOnDamageEvent(OnHit);
            stunTime = 2f;
        }

        protected virtual void OnHit(Damageable damageable)
        {
            var enemy = (damageable.go as BaseEnemy);
            // The stun is reapplied on each hit, so a target struck at several points is stunned
            // repeatedly.
            enemy.StatusContainer.AddAbnormal(StateType.Stun, stunTime);
        }

        protected override void SkillTakeEffect()
        {
            tHero.soldier.Skill_1();
            tHero.soldier.soldierMove.FaceToTarget(targetPos);
        }

        public void Skill_CauseDamage()
        {
            tHero.skill_1_1.Play(targetPos);
            // Each child of the effect is a strike point, hit 0.05 seconds after the previous one,
            // so the fourth child is hit at 0.15 seconds.
            for (int i = 0; i < tHero.skill_1_1.transform.childCount; i++)
            {
                // The loop variable is copied so that each delayed closure reads its own child
                // index rather than the final one.
                var kick = i;
                Mono_Extend.DelayExecute(Mono_Singleton<GameShowController>.Instance, kick * 0.05f, () =>
                {
                    Vector3 pos = tHero.skill_1_1.transform.GetChild(kick).position;
                    tHero.soldier.meleeDamager.SkillCauseRangeDamage(skillCauseDamager, pos);
                    // A shadow effect is drawn slightly below and left of each strike point.
                    FadeFxPlayer.RandomShadow(pos+new Vector3(-0.13f,-0.4f),1.5f,2f);
                });
            }

            CameraShake.Instance.ShakeCamera(3, 0.5f);
            Hero_Audio_SuperPani.Instance.Hero_SuperPani_Skill_1_Fx.PlayClip();
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            SkillChecker.Instance.EnterCheck(skillData.icon);
            SkillChecker.Instance.FollowMouse();
        }

        protected override void Checking()
        {
            SkillChecker.Instance.FollowMouse();
            targetPos = GameCursor.worldPosition;
        }
    }
}
