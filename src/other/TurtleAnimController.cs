/*
 * Maps six TurtleState values to animator hashes and starts in Idle. BackToShell is its only lock
 * state in the SM_Animator base. ChangeAnimState stores the state and replays its animation from
 * the start on layer 0.
 */
using game;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace other
{
    public class TurtleAnimController : SM_Animator
    {
        Dictionary<TurtleState, int> animStateHashDic;
        public TurtleState CurState { get; private set; }
        public TurtleAnimController(MonoBehaviour mono) : base(mono)
        {
        }
        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<TurtleState, int>()
            {
                {TurtleState.Idle, AnimaHash.state_Idle },
                {TurtleState.BackToShell, AnimaHash.state_BackToShell},
                {TurtleState.InShell  , AnimaHash.state_InShell},
                {TurtleState.Recover, AnimaHash.state_Recover },
                {TurtleState.Walk, AnimaHash.state_Walk},
                {TurtleState.Rest, AnimaHash.state_Rest},
            };
            CurState = TurtleState.Idle;
            // The base int state is synced with CurState so both begin at Idle.
            curState = (int)CurState;

            // BackToShell is the only state locked here, unlike the water flower, which locks two.
            AddLockState((int)TurtleState.BackToShell);
        }

        public void SetAnim(TurtleState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (TurtleState)state;
            // Play at normalized time 0 restarts the clip even when it is already running. A state
            // missing from the dictionary throws.
            this.animator.Play(animStateHashDic[CurState], 0, 0f);
        }
    }
}    
