/*
 * Prism tower controller without directions. Attack, Recover and the pick and upgrade states play
 * the Idle animation, Charging has its own animation, and the remaining states play as themselves.
 * It also sets which states are locked and which requested states are forced.
 */
using System.Collections.Generic;
using game;
using game.manager;

namespace tower
{
    public class Prism_Tower_AnimController : TowerAnimController
    {

        public Prism_Tower_AnimController(Prism_Tower tower) : base(tower)
        {
        }

        protected override void ResetAnimDic()
        {
            animStateHashDic = new Dictionary<TowerState, int>()
            {
                {
                    TowerState.Idle, AnimaHash.state_Idle
                },
                {
                    TowerState.Attack, AnimaHash.state_Attack
                },
                {
                    TowerState.Skill, AnimaHash.state_Skill
                },
                {
                    TowerState.Destroy, AnimaHash.state_Destroy
                },
                {
                    TowerState.OnPick, AnimaHash.state_Idle
                },
                {
                    TowerState.Upgrading, AnimaHash.state_Idle
                },
                {
                    TowerState.UpgradComplete, AnimaHash.state_Idle
                },
                {
                    TowerState.GameOver, AnimaHash.state_Idle
                },

                {
                    TowerState.Charging, AnimaHash.state_Charging
                },
                {
                    TowerState.Recover, AnimaHash.state_Idle
                },
            };
        }
        /// <summary>
        /// Attack, Charging, Recover, Idle, Upgrading and UpgradComplete are not in the lock list.
        /// </summary>
        protected override void LockStateInit()
        {

            AddLockState(TowerState.Skill);
            AddLockState(TowerState.Destroy);
            AddLockState(TowerState.OnPick);
            AddLockState(TowerState.GameOver);
            AddLockState(TowerState.SkillEnter);
            AddLockState(TowerState.SkillExit);
       
        }
        /// <summary>
        /// No change is forced while the current state is GameOver or Destroy. Otherwise only
        /// OnPick, GameOver, Destroy and Recover are forced. For example, Charging to Recover
        /// returns true, and Destroy to OnPick returns false.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            var state = CurState;
            if (state == TowerState.GameOver||state==TowerState.Destroy)
            {
                return false;
            }
            state = (TowerState)newState;
            return state == TowerState.OnPick || state == TowerState.GameOver || state == TowerState.Destroy || state == TowerState.Recover;
        }

        /// <summary>
        /// Attack maps to Idle, so the table's Attack hash is never reached through this method.
        /// Skill, Destroy, GameOver and Charging play their own table entries.
        /// </summary>
        protected override void ChangeAnimState(int state)
        {
            CurState = (TowerState)state;
            switch ((TowerState)state)
            {

                case TowerState.Attack:
                case TowerState.OnPick:
                case TowerState.Upgrading:
                case TowerState.UpgradComplete:
                case TowerState.Recover:
                    animState = TowerState.Idle;
                    break;

                default:
                    animState = CurState;
                    break;
            }
            // Plays from normalized time 0 on layer 0, so every request restarts the animation.
            animator.Play(animStateHashDic[animState], 0, 0);
        }



    }
}
