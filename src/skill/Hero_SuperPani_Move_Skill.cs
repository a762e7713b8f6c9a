/*
 * Moves the SuperPani hero or its soldier to a road point chosen with the cursor. Checking stores
 * the cursor position and its road test each frame, and MoveCheck picks the first-move indicator
 * or the teleport cursor. SkillTakeEffect then runs MoveSkill at once. OnDead lets other code
 * trigger the same move to a given position.
 */
using game;
using hero;
using item;
using other;
using UnityEngine;

namespace skill
{
    public class Hero_SuperPani_Move_Skill : HeroMove_Skill
    {
        private bool canUse = true;
        private Vector3 targetPos;
        /// <summary>
        /// Requires a valid road target and the hero's teleport-out flag.
        /// </summary>
        public override bool canMove => canUse && hero.heroCanTeleOut;
        public Vector3 TargetPos => targetPos;
        /// <summary>
        /// With a soldier the normal cooldown applies; otherwise resumeTime plus 0.1, e.g. 3 gives
        /// 3.1.
        /// </summary>
        public override float CdValue => Hero_SuperPani.hero_SuperPani.HadSoldier ? Cd.FinalValue : Hero_SuperPani.hero_SuperPani.resumeTime + 0.1f;

        protected override void SkillTakeEffect()
        {
            MoveSkill();
        }

        /// <summary>
        /// Stores the given position and goes through UseSkill, the same path a player cast takes.
        /// </summary>
        public void OnDead(Vector3 pos)
        {
            targetPos = pos;
            UseSkill();
        }

        private void MoveSkill()
        {
            Debug.Log("Hero_SuperPani_Move_Skill");
            // An enabled hero summons its soldier to the point; a disabled hero teleports there
            // itself.
            if (hero.Enable)
            {
                Hero_SuperPani.hero_SuperPani.soldier.SummonToPoint(targetPos);
            }
            else
            {
                hero.HeroTeleport(targetPos);
            }
        }


        protected override void MoveCheck()
        {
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
            // The cursor position is copied every frame, so the target is wherever the cursor was
            // on the last check.
            targetPos = GameCursor.worldPosition;
            canUse = CheckCanUse();
            if (!hero.Enable)
            {
                SkillChecker.Instance.FollowMouse();
            }

            // After the first move the cursor shows Block over non-road points.
            if (!hero.firstMove)
            {
                GameCursor.Instance.ChangeCursorState(canUse ? CursorState.Teleport_Idle : CursorState.Block);
            }
        }

        protected override bool CheckCanUse()
        {
            return Point.IsRoad(targetPos.Point());
        }
    }
}
