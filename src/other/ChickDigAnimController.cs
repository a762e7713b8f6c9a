/*
 * Adapts the SM_Animator base to the ChickDigState enum. StateDic builds the table from enum value
 * to animation hash and sets the starting state to Idle. ChangeAnimState records the new state and
 * restarts the matching animation from its first frame.
 */
using game;

using System.Collections.Generic;

using UnityEngine;

namespace other
{
    public class ChickDigAnimController : SM_Animator
    {
        public ChickDigState CurState { get; private set; }
        public ChickDigAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        Dictionary<ChickDigState, int> animStateHashDic;

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<ChickDigState, int>()
            {
                { ChickDigState.Idle,AnimaHash.state_Idle },
                { ChickDigState.Dig,AnimaHash.state_Dig },
                { ChickDigState.Active,AnimaHash.state_Active },
                { ChickDigState.Trigger,AnimaHash.state_Trigger }
            };

            CurState = ChickDigState.Idle;
            // Keeps the base class's integer state in step with CurState.
            curState = (int)CurState;

            // Registers Dig as a lock state with the base class.
            AddLockState((int)ChickDigState.Dig);
        }

        public void SetAnim(ChickDigState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (ChickDigState)state;
            // Every ChickDigState passed in must have an entry in animStateHashDic, or the lookup
            // throws KeyNotFoundException.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
