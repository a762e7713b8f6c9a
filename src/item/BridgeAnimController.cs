using System;
using System.Collections.Generic;
using other;
using UnityEngine;

namespace item
{
    /// <summary>
    /// Plays the electric bridge's BridgeState on the animator state of the same name, from its
    /// start. Attack may be set again while it plays: it then starts over, so the bridge keeps
    /// striking (and completing) for as long as it is powered.
    /// </summary>
    public class BridgeAnimController : SM_Animator
    {
        public BridgeState CurState { get; private set; }

        private Dictionary<BridgeState, int> animStateHashDic;

        public BridgeAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<BridgeState, int>();
            foreach (BridgeState state in Enum.GetValues(typeof(BridgeState)))
            {
                animStateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }
            CurState = BridgeState.Idle;
            curState = (int)CurState;
        }

        public void SetAnim(BridgeState state)
        {
            SetAnim((int)state);
        }

        protected override void SetAnim(int state)
        {
            if (state == curState && state == (int)BridgeState.Attack)
            {
                ChangeAnimState(state);
                WaitStateComplete();
                return;
            }
            base.SetAnim(state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (BridgeState)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
