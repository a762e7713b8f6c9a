using System.Collections.Generic;
using game;
using soldier;
using UnityEngine;

namespace hero
{
    /// <summary>
    /// Animator states of the hammer hero's soldier: its teleport, the leap of skill 1 and the
    /// swing of skill 3 with the idle it ends through.
    /// </summary>
    public class Hammer_Fighter_AnimController : SoldierAnimController
    {
        private static readonly int state_Skill_3_Trigger = Animator.StringToHash("Skill_3_Trigger");
        private static readonly int state_Skill_3_Idle = Animator.StringToHash("Skill_3_Idle");

        public Hammer_Fighter_AnimController(BaseSoldier soldier) : base(soldier)
        {
        }

        protected override void SetStateDic()
        {
            animStateHashDic = new Dictionary<SoldierState, int>
            {
                { SoldierState.Idle, AnimaHash.state_Idle },
                { SoldierState.Melee_Atk, AnimaHash.state_MeleeAtk },
                { SoldierState.Skill_1, AnimaHash.state_Skill_1 },
                { SoldierState.Skill_3_Trigger, state_Skill_3_Trigger },
                { SoldierState.Skill_3_Idle, state_Skill_3_Idle },
                { SoldierState.WalkToTarget, AnimaHash.state_Walk },
                { SoldierState.WalkToEnemy, AnimaHash.state_Walk },
                { SoldierState.ForceWalkToTarget, AnimaHash.state_Walk },
                { SoldierState.Walk, AnimaHash.state_Walk },
                { SoldierState.TeleIn, AnimaHash.state_TeleIn },
                { SoldierState.TeleOut, AnimaHash.state_TeleOut },
                { SoldierState.Dead, AnimaHash.state_Dead },
                { SoldierState.Freeze, AnimaHash.state_Idle },
                { SoldierState.GameOver, AnimaHash.state_Idle }
            };

            // Skill_3_Idle is not locked, so Skill_3_EndToIdle can pass through it to Idle at once.
            CurState = SoldierState.Idle;
            AddLockState(SoldierState.Melee_Atk);
            AddLockState(SoldierState.Skill_1);
            AddLockState(SoldierState.Skill_3_Trigger);
            AddLockState(SoldierState.TeleIn);
            AddLockState(SoldierState.TeleOut);
            AddLockState(SoldierState.ForceWalkToTarget);
            AddLockState(SoldierState.Dead);
            AddLockState(SoldierState.Freeze);
            AddLockState(SoldierState.GameOver);
        }

        /// <summary>
        /// Dead and GameOver are final and Dead overrides anything else. The teleport, the leap
        /// and the swing play to their end; each of them, and the swing's idle, may cut into an
        /// attack or a forced walk.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            switch (CurState)
            {
                case SoldierState.Dead:
                case SoldierState.GameOver:
                    return false;
            }

            if (newState == (int)SoldierState.Dead)
                return true;

            switch (CurState)
            {
                case SoldierState.TeleOut:
                case SoldierState.TeleIn:
                case SoldierState.Skill_1:
                case SoldierState.Skill_3_Trigger:
                    return false;
            }

            switch ((SoldierState)newState)
            {
                case SoldierState.TeleOut:
                case SoldierState.TeleIn:
                case SoldierState.Skill_1:
                case SoldierState.Skill_3_Trigger:
                case SoldierState.Skill_3_Idle:
                case SoldierState.ForceWalkToTarget:
                    return true;
            }

            return false;
        }
    }
}
