using System.Collections.Generic;
using game;
using soldier;
using UnityEngine;

namespace hero
{
    /// <summary>
    /// Animator states of the fighter hero's soldier: its two block clips, the three steps of its
    /// laser (attack, idle while firing, trigger at the end) and its teleport.
    /// </summary>
    public class Fighter_AnimController : SoldierAnimController
    {
        private static readonly int state_Skill_2_1 = Animator.StringToHash("Skill_2_1");
        private static readonly int state_Skill_2_2 = Animator.StringToHash("Skill_2_2");
        private static readonly int state_Skill_3_Attack = Animator.StringToHash("Skill_3_Attack");
        private static readonly int state_Skill_3_Idle = Animator.StringToHash("Skill_3_Idle");
        private static readonly int state_Skill_3_Trigger = Animator.StringToHash("Skill_3_Trigger");

        public Fighter_AnimController(BaseSoldier soldier) : base(soldier)
        {
        }

        protected override void SetStateDic()
        {
            animStateHashDic = new Dictionary<SoldierState, int>
            {
                { SoldierState.Idle, AnimaHash.state_Idle },
                { SoldierState.Melee_Atk, AnimaHash.state_MeleeAtk },
                { SoldierState.Skill_1, AnimaHash.state_Skill_1 },
                { SoldierState.Skill_2_1, state_Skill_2_1 },
                { SoldierState.Skill_2_2, state_Skill_2_2 },
                { SoldierState.Skill_3_Attack, state_Skill_3_Attack },
                { SoldierState.Skill_3_Idle, state_Skill_3_Idle },
                { SoldierState.Skill_3_Trigger, state_Skill_3_Trigger },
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

            // The laser's idle is left unlocked: the soldier is disabled while the laser fires, so
            // nothing else plays over it until Skill_3_Trigger.
            CurState = SoldierState.Idle;
            AddLockState(SoldierState.Melee_Atk);
            AddLockState(SoldierState.Skill_1);
            AddLockState(SoldierState.Skill_2_1);
            AddLockState(SoldierState.Skill_2_2);
            AddLockState(SoldierState.Skill_3_Attack);
            AddLockState(SoldierState.Skill_3_Trigger);
            AddLockState(SoldierState.TeleIn);
            AddLockState(SoldierState.TeleOut);
            AddLockState(SoldierState.ForceWalkToTarget);
            AddLockState(SoldierState.Dead);
            AddLockState(SoldierState.Freeze);
            AddLockState(SoldierState.GameOver);
        }

        /// <summary>
        /// Dead and GameOver are final and Dead overrides anything else. The teleport and the
        /// laser's attack and trigger play to their end; a teleport, a block or a laser step may
        /// cut into any other locked state, so a block follows a block and a move order stops a
        /// swing.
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
                case SoldierState.Skill_3_Attack:
                case SoldierState.Skill_3_Trigger:
                    return false;
            }

            switch ((SoldierState)newState)
            {
                case SoldierState.TeleOut:
                case SoldierState.TeleIn:
                case SoldierState.Skill_2_1:
                case SoldierState.Skill_2_2:
                case SoldierState.Skill_3_Attack:
                case SoldierState.Skill_3_Trigger:
                case SoldierState.ForceWalkToTarget:
                    return true;
            }

            return false;
        }
    }
}
