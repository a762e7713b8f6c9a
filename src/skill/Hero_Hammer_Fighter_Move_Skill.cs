/*
 * Lets the player pick a road point with the cursor and moves the hammer fighter there. Checking
 * stores the cursor position and its road test every frame, and MoveCheck shows either the
 * first-move indicator or the teleport cursor. SkillTakeEffect runs MoveSkill, but while the
 * soldier is already moving it hands MoveSkill to the soldier's onTeleComplete callback instead.
 * OnDead triggers the same move to a position given by other code.
 */
using game;
using hero;
using item;
using other;
using UnityEngine;

namespace skill
{
    public class Hero_Hammer_Fighter_Move_Skill : HeroMove_Skill
    {
        private bool canUse = true;
        private Vector3 targetPos;
        /// <summary>
        /// Both the last road test and the hero's own move flag must allow it.
        /// </summary>
        public override bool canMove => canUse && hero.heroCanMove;
        public Vector3 TargetPos => targetPos;
        /// <summary>
        /// With a soldier present the normal cooldown applies; without one it is resumeTime plus
        /// 0.1, so a resumeTime of 5 gives 5.1.
        /// </summary>
        public override float CdValue => Hero_Hammer.hero_Hammer.HadSoldier ? Cd.FinalValue : Hero_Hammer.hero_Hammer.resumeTime + 0.1f;

        protected override void SkillTakeEffect()
        {
            if (Hero_Hammer.hero_Hammer.HadSoldier && Hero_Hammer.hero_Hammer.soldier.isOnMove)
            {
                // Deferred so that a second move does not start while the soldier is still
                // travelling.
                Hero_Hammer.hero_Hammer.soldier.onTeleComplete = MoveSkill;
                return;
            }
            MoveSkill();
        }

        /// <summary>
        /// Uses the given position as the target and goes through UseSkill, so the usual skill flow
        /// applies.
        /// </summary>
        public void OnDead(Vector3 pos)
        {
            targetPos = pos;
            UseSkill();
        }

        private void MoveSkill()
        {
            if (hero.Enable)
            {
                Hero_Hammer.hero_Hammer.soldier.SummonToPoint(targetPos);
            }
            else
            {
                // With the hero disabled, the hero teleports to the throw range's cursorKeeper
                // instead of summoning the soldier.
                hero.HeroTeleport(hero.HeroThrowRange.cursorKeeper);
            }
        }


        protected override void MoveCheck()
        {
            // On the first move a checker icon shows validity through the canUse predicate; later
            // moves only change the cursor.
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
            targetPos = GameCursor.worldPosition;
            canUse = CheckCanUse();
            if (!hero.Enable)
            {
                // The indicator follows the mouse only while the hero is disabled.
                SkillChecker.Instance.FollowMouse();
            }

            if (!hero.firstMove)
            {
                GameCursor.Instance.ChangeCursorState(canUse ? CursorState.Teleport_Idle : CursorState.Block);
            }
        }

        protected override bool CheckCanUse()
        {
            // Only road tiles are valid targets.
            return Point.IsRoad(targetPos.Point());
        }
    }
}
