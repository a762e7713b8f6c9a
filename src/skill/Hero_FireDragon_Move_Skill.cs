/*
 * Aims and casts the FireDragon hero's move skill, gated on heroCanMove. Checking copies the
 * cursor into targetPos and recomputes canUse, which feeds canMove and the green or red teleport
 * cursor. CheckSkillUse is skipped while the hero is disabled. The effect summons the dragon's
 * soldier to targetPos when the hero is enabled; otherwise the hero teleports to the cursor
 * keeper.
 */
using UnityEngine;
using other;
using game;
using so;

namespace skill
{
    public class Hero_FireDragon_Move_Skill : HeroMove_Skill
    {
        Vector3 targetPos;

        private bool canUse = true;

        /// <summary>
        /// Without a soldier this returns resumeTime plus 0.1 s, so 3 s gives 3.1 s. Otherwise it
        /// returns the configured cooldown.
        /// </summary>
        public override float CdValue
        {
            get
            {
                if (!global::hero.Hero_FireDragon.hero_FireDragon.HadSoldier)
                {
                    return global::hero.Hero_FireDragon.hero_FireDragon.resumeTime + 0.1f;
                }
                else
                {
                    return Cd.FinalValue;
                }
            }
        }

        public override bool canMove => canUse && hero.heroCanMove;

        public Vector3 TargetPos => targetPos;


        /// <summary>
        /// Returns early while the hero is disabled, so the base check never runs in that state.
        /// </summary>
        protected override void CheckSkillUse()
        {
            if (!hero.Enable)
            {
                return;
            } 
            base.CheckSkillUse(); 
        }
        protected override void SkillTakeEffect()
        {
            if (hero.Enable)
            {
                global::hero.Hero_FireDragon.hero_FireDragon.soldier.SummonToPoint(targetPos);
            }
            else
            {
                hero.HeroTeleport(hero.HeroThrowRange.cursorKeeper);
            }
        }

        protected override void MoveCheck()
        {
            // The first move hands the checker a live canUse reader. Later moves only switch the
            // cursor to its idle teleport look.
            if (hero.firstMove)
            {
                SkillChecker.Instance.EnterCheck(skillData.icon, ()=> canUse);
            }
            else
            {
                GameCursor.Instance.ChangeCursorState(CursorState.Teleport_Idle);
            }
        }
        protected override void Checking()
        {
            // The cursor is sampled before CheckCanUse so the road test judges the current point.
            targetPos = GameCursor.worldPosition;
            canUse = CheckCanUse();
            if (!hero.Enable)
            {
                SkillChecker.Instance.FollowMouse();
            }

            if (!hero.firstMove)
            {
                GameCursor.Instance.ChangeCursorState(canUse ? CursorState.Teleport_Green : CursorState.Teleport_Red);
            }
        }

        protected override bool CheckCanUse()
        {
            return Point.IsRoad(VectorThing.Point(targetPos));
        }
    }
}
