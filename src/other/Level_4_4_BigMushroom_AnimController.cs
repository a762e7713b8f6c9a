/*
 * Maps each BigMushroomState to an Animator state hash and plays it, keeping the enum state next
 * to the base class's integer state.
 */
using System;
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{
    public class Level_4_4_BigMushroom_AnimController : SM_Animator
    {
        private Dictionary<BigMushroomState, int> animStateHashDic;

        public BigMushroomState CurState { get; private set; }
        public Level_4_4_BigMushroom_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<BigMushroomState, int>();
            foreach (BigMushroomState state in Enum.GetValues(typeof(BigMushroomState)))
            {
                // Animator states must be named exactly like the enum members.
                animStateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }
            // Starts in Idle without playing a clip.
            CurState = BigMushroomState.Idle;
            curState = (int)CurState;
            // Jump is registered through AddLockState in the base class; its completion is what
            // starts the fall in Level_4_4_BigMushroom.
            AddLockState((int)BigMushroomState.Jump);
        }

        public void SetAnim(BigMushroomState state)
        {
            SetAnim((int)state);
        }
        protected override void ChangeAnimState(int state)
        {
            CurState = (BigMushroomState)state;
            // Restarts the clip at normalized time 0 on layer 0.
            animator.Play(animStateHashDic[CurState], 0, 0f);
        }
    }
}
