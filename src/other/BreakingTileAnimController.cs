/*
 * Maps each BreakingTileState to an animator hash and plays it through SM_Animator, starting in
 * Before_Idle.
 */
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{
    public class BreakingTileAnimController : SM_Animator
    {
        private Dictionary<BreakingTileState, int> animStateHashDic;
        
        public BreakingTileAnimController(MonoBehaviour mono) : base(mono)
        {

        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<BreakingTileState, int>()
            {
                { BreakingTileState.Before_Idle, AnimaHash.state_Before_Idle },
                { BreakingTileState.Play, AnimaHash.state_Play },
                { BreakingTileState.After_Idle, AnimaHash.state_After_Idle },
            };

            // Keeps the base's int curState in step with CurState. Only Play is registered with
            // AddLockState.
            CurState = BreakingTileState.Before_Idle;
            curState = (int)CurState;
            
            AddLockState((int)BreakingTileState.Play);
        }
        
        public BreakingTileState CurState { get; private set; }

        public void SetAnim(BreakingTileState state)
        {
            base.SetAnim((int)state);
        }

        /// <summary>
        /// Plays from time 0 on layer 0. A state missing from the dictionary would throw
        /// KeyNotFoundException.
        /// </summary>
        protected override void ChangeAnimState(int state)
        {
            CurState = (BreakingTileState)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
