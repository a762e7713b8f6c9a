/*
 * Aims and casts the Fighter hero's move skill. While aiming, Checking copies the cursor into
 * targetPos and recomputes canUse on each call. That flag gates canMove and turns the teleport
 * cursor green or red. On effect, an enabled hero summons the Fighter's soldier to targetPos; a
 * disabled hero teleports to the throw range's cursor keeper instead. OnDead lets other code cast
 * the skill at a given point.
 */
using UnityEngine;
using item;
using other;
using game;
using so;

namespace skill
{
    public class Hero_Fighter_Move_Skill : HeroMove_Skill
    {
        Vector3 targetPos;

        private bool canUse = true;

        public override bool canMove => canUse && hero.heroCanTeleOut;

        public Vector3 TargetPos => targetPos;

        /// <summary>
        /// Without a soldier, the cooldown is the Fighter's resumeTime plus 0.1 s, so a resume time
        /// of 5 gives 5.1. With a soldier it is the configured Cd.FinalValue.
        /// </summary>
        public override float CdValue
        {
            get
            {
                if (!global::hero.Hero_Fighter.hero_Fighter.HadSoldier)
                {
                    return global::hero.Hero_Fighter.hero_Fighter.resumeTime + 0.1f;
                }
                else
                {
                    return Cd.FinalValue;
                }
            }
            
        }

        protected override void SkillTakeEffect()
        {
            MoveSkill();
        }

        /// <summary>
        /// targetPos is stored before UseSkill, so an enabled hero's summon goes to pos and not to
        /// the last cursor point.
        /// </summary>
        public void OnDead(Vector3 pos)
        {
            targetPos = pos;
            UseSkill();
        }

        private void MoveSkill()
        {
            if(hero.Enable)
            {
                global::hero.Hero_Fighter.hero_Fighter.soldier.SummonToPoint(targetPos);
            }
            else
            {
                hero.HeroTeleport(hero.HeroThrowRange.cursorKeeper);
            }
        }

        protected override void MoveCheck()
        {
            // On the first move, the checker shows the icon and reads canUse live through the
            // lambda. Later moves only set the idle teleport cursor.
            if (hero.firstMove)
            {
                SkillChecker.Instance.EnterCheck(skillData.icon, () => canUse);
            }
            else
            {
                GameCursor.Instance.ChangeCursorState(CursorState.Teleport_Idle);
            }
        }
        protected override void Checking()
        {
            // The target is updated before CheckCanUse, so the check reads this call's cursor
            // position.
            targetPos = GameCursor.worldPosition;
            canUse = CheckCanUse();
            if(!hero.Enable)
            {
                SkillChecker.Instance.FollowMouse();
            }

            if(!hero.firstMove)
            {
                GameCursor.Instance.ChangeCursorState(canUse ? CursorState.Teleport_Green : CursorState.Teleport_Red);
            }
        }

        /// <summary>
        /// A target is valid only when its point passes Point.IsRoad.
        /// </summary>
        protected override bool CheckCanUse()
        {
            return Point.IsRoad(VectorThing.Point(targetPos));
        }
    }
}
