/*
 * The Witch hero's third skill summons a unit at an aimed road point. Each Checking tick stores
 * the cursor position and tests whether its grid point is road, and the checker gets that result
 * as its usable condition. On effect the skill plays top and bottom effects and a sound, then
 * after 0.14 s creates a Flag at the point with the current summon data. Level 5 cuts the
 * cooldown, and level 6 switches the summon data.
 */
using buff;
using data;
using Enemy;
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
    public class Skill_Hero_Witch_3 : Skill_Hero_Witch<Skill_Hero_Witch_3_Data>
    {
        private Vector3 targetPos;

        private Vector3 offset = new Vector3(0, -0.775f, 0);

        private DamagerParameter damagerParameter;
        private DamageableParameter damageableParameter;
        private bool canUse = true;
        public SummonData SummonData;

        private Flag flag;
        private bool hadSummon;

        protected override bool SkillCanUse => base.SkillCanUse && canUse;


        protected override void LoadThing()
        {
            hadSummon = false;
            SummonData = skillData.Summon.data;
        }

        protected override void SetLevel()
        {
            base.SetLevel();
        }

        protected override void SetLevel_5()
        {
            Cd.ExtraValue -= data.Level_5.Time;
        }

        protected override void SetLevel_6()
        {
            SummonData = data.blackSoldier.data;
        }

        protected override void SkillTakeEffect()
        {
            FxPlayer.PlayFx("Fx_Hero_Witch_Skill_3_Top", targetPos);
            FxPlayer.PlayFx("Fx_Hero_Witch_Skill_3_Bottom", targetPos);

            Hero_Audio_Witch.Instance.Hero_Witch_Skill_3_Fx.PlayClip();
            Mono_Extend.DelayExecute(AGOwner, 0.14f, () =>
            { flag = new Flag(targetPos, SummonData, 0f); });
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            SkillChecker.Instance.EnterCheck(skillData.icon, () => { return canUse; });
        }

        public override void CancelSkill()
        {
            base.CancelSkill();
            // Resets the road result, so a cancel while aiming off-road does not leave the skill
            // unusable.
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
            return game.Point.IsRoad(VectorThing.Point(targetPos));
        }

    }
}
