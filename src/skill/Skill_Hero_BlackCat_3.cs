/*
 * BlackCat's flag skill. Aiming is valid only on a road point, and casting builds a new Flag at
 * the target from the anubis data. Each of its soldiers is then moved onto that point. None of the
 * level setters changes anything.
 */
using UnityEngine;
using so;
using item;
using other;
using game;
using static VectorThing;

namespace skill
{
    public class Skill_Hero_BlackCat_3 : Skill_Hero_BlackCat<so.Skill_Hero_BlackCat_3_Data>
    {
        private Vector3 targetPos;
        /// <summary>
        /// Starts true so the first aim is not blocked; Checking and CancelSkill rewrite it.
        /// </summary>
        private bool canUse = true;

        /// <summary>
        /// Overwritten on every cast, so it refers only to the most recent flag.
        /// </summary>
        private Flag flag;
        /// <summary>
        /// Casting also requires the last road check to have passed.
        /// </summary>
        protected override bool SkillCanUse => base.SkillCanUse && canUse;

        protected override void LoadThing()
        {
 
        }

        protected override void SetLevel_1()
        {

        }

        protected override void SetLevel_2()
        {
            
        }

        protected override void SetLevel_3()
        {

        }

        protected override void SetLevel_4()
        {
            
        }

        protected override void SetLevel_5()
        {

        }

        protected override void SetLevel_6()
        {

        }
        protected override void SkillTakeEffect()
        {
            // Each soldier of the new flag stands where the skill was aimed.
            flag = new Flag(targetPos, data.anubis.data, 0);
            foreach (var hero in flag.soldierList)
            {
                hero.SetPosition(targetPos);
            }
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            // The lambda lets the checker read canUse as Checking updates it.
            SkillChecker.Instance.EnterCheck(skillData.icon, () => canUse);
        }
        public override void CancelSkill()
        {
            base.CancelSkill();
            // Reset so a cancelled invalid aim does not block the next one.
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
            // The target passes only when its point is a road point.
            return Point.IsRoad(VectorThing.Point(targetPos));
        }
    }
}
