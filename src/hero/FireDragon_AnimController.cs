using System.Collections.Generic;
using game;
using soldier;

namespace hero
{
    /// <summary>
    /// Animator states of the fire dragon hero's soldier: its attack, its three skills and the
    /// teleport it comes back with.
    /// </summary>
    public class FireDragon_AnimController : SoldierAnimController
    {
        public FireDragon_AnimController(BaseSoldier soldier) : base(soldier)
        {
        }

        protected override void SetStateDic()
        {
            animStateHashDic = new Dictionary<SoldierState, int>
            {
                { SoldierState.Idle, AnimaHash.state_Idle },
                { SoldierState.Melee_Atk, AnimaHash.state_MeleeAtk },
                { SoldierState.Skill_1, AnimaHash.state_Skill_1 },
                { SoldierState.Skill_2, AnimaHash.state_Skill_2 },
                { SoldierState.Skill_3, AnimaHash.state_Skill_3 },
                { SoldierState.WalkToTarget, AnimaHash.state_Walk },
                { SoldierState.WalkToEnemy, AnimaHash.state_Walk },
                { SoldierState.ForceWalkToTarget, AnimaHash.state_Walk },
                { SoldierState.Walk, AnimaHash.state_Walk },
                { SoldierState.TeleIn, AnimaHash.state_TeleIn },
                { SoldierState.Dead, AnimaHash.state_Dead },
                { SoldierState.Freeze, AnimaHash.state_Idle },
                { SoldierState.GameOver, AnimaHash.state_Idle }
            };

            CurState = SoldierState.Idle;
            AddLockState(SoldierState.Melee_Atk);
            AddLockState(SoldierState.Skill_1);
            AddLockState(SoldierState.Skill_2);
            AddLockState(SoldierState.Skill_3);
            AddLockState(SoldierState.TeleIn);
            AddLockState(SoldierState.ForceWalkToTarget);
            AddLockState(SoldierState.Dead);
            AddLockState(SoldierState.Freeze);
            AddLockState(SoldierState.GameOver);
        }

        /// <summary>
        /// Dead and GameOver are final and Dead overrides anything else. Skills 1 and 3 and the
        /// teleport play to their end, and may themselves cut into an attack or skill 2; skill 2
        /// only starts from an unlocked state, when the attack is due.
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
                case SoldierState.Skill_1:
                case SoldierState.Skill_3:
                case SoldierState.TeleIn:
                    return false;
            }

            switch ((SoldierState)newState)
            {
                case SoldierState.Skill_1:
                case SoldierState.Skill_3:
                case SoldierState.TeleIn:
                case SoldierState.ForceWalkToTarget:
                    return true;
            }

            return false;
        }
    }
}
