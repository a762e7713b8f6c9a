/*
 * Hammer slam on a road point picked with the cursor. Checking tests the road and follows the
 * mouse every frame; SkillCanUse needs that test to pass. SkillTakeEffect starts the soldier's
 * slam, waiting for any teleport in progress to finish. SkillEffect deals the range damage at the
 * target, shakes the camera and plays three effects. Each hit is passed to OnHit, which stuns at
 * level 6.
 */
using buff;
using data;
using game;
using item;
using other;
using so;
using UnityEngine;
using plug;

namespace skill
{
    public class Skill_Hero_Hammer_1 : Skill_Hero_Hammer<Skill_Hero_Hammer_1_Data>
    {
        private bool canUse = true;

        private Vector3 targetPos;

        public SkillCauseDamager skillCauseDamager;
        /// <summary>
        /// The three effect spots: two units to the right and left, half a unit below the target,
        /// plus one half a unit above it.
        /// </summary>
        private Vector3 offset_1 => targetPos + new Vector3(2, -0.5f);
        private Vector3 offset_2 => targetPos + new Vector3(-2, -0.5f);
        private Vector3 offset_3 => targetPos + new Vector3(0, 0.5f);


        protected override bool SkillCanUse => base.SkillCanUse && canUse && tHero.CanUseBaseSkill;

        protected override void LoadThing()
        {
            skillCauseDamager = new SkillCauseDamager(skillData.Damager.damagerParameter);
            // Registers OnHit so every damage event from this skill can apply the level 6 stun.
            skillCauseDamager.AddOnDamageEvent(OnHit);
        }

        protected override void SetLevel_1()
        {
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_2()
        {
            // Levels 2 and 5 both raise this skill's attack.
            skillCauseDamager.Atk.ExtraValue += data.Level_2.ExtraDamageValue;
        }

        protected override void SetLevel_3()
        {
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
        }

        private void OnHit(Damageable damageable)
        {
            // The stun is applied only at level 6, for the time set in the level 6 data.
            if (level <= 5) return;
            (damageable.go as Enemy.BaseEnemy).StatusContainer.AddAbnormal(StateType.Stun, data.Level_6.Time);
        }

        protected override void SkillTakeEffect()
        {
            if (tHero.soldier.isOnMove)
            {
                // While the soldier is moving the slam runs from its teleport completion callback
                // instead of now.
                tHero.soldier.onTeleComplete = HammerSkill;
                return;
            }

            HammerSkill();
        }

        private void HammerSkill()
        {
            tHero.soldier.Skill_1(targetPos);
            if (level > 2)
            {
                // Above level 2 every slam also starts a buff on the soldier.
                tHero.soldier.buffable.AddUnstackableBuff<Buff_Hero_Hammer_1>(tHero).StartBuff();
            }
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            SkillChecker.Instance.EnterCheck(skillData.icon, () => canUse);
        }

        public override void CancelSkill()
        {
            base.CancelSkill();
            // Resets the road test so the next aim does not start blocked.
            canUse = true;
        }

        protected override void Checking()
        {
            canUse = CanUse();
            SkillChecker.Instance.FollowMouse();
            targetPos = GameCursor.worldPosition;
        }

        private bool CanUse()
        {
            return Point.IsRoad(targetPos.Point());
        }

        public void SkillEffect()
        {
            // Damage is centred on the aimed point, not on the soldier.
            tHero.soldier.meleeDamager.SkillCauseRangeDamage(skillCauseDamager, targetPos);
            CameraShake.Instance.ShakeCamera(3, 0.5f);
            FxPlayer.PlayFx("Fx_Hero_Hammer_Skill_1", offset_1);
            FxPlayer.PlayFx("Fx_Hero_Hammer_Skill_1", offset_2);
            FxPlayer.PlayFx("Fx_Hero_Hammer_Skill_1", offset_3);
        }
    }
}
