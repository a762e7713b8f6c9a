using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{
    /// <summary>
    /// Idle / Trigger: plays the two-state NormalState of a prop (Idle and Trigger animator
    /// states), each from its start. Active has no animation of its own here.
    /// </summary>
    public class Idle_Trigger_AnimController : SM_Animator
    {
        public NormalState CurState { get; private set; }

        private Dictionary<NormalState, int> animStateHashDic;

        public Idle_Trigger_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<NormalState, int>
            {
                { NormalState.Idle, AnimaHash.state_Idle },
                { NormalState.Trigger, AnimaHash.state_Trigger },
            };
            CurState = NormalState.Idle;
            curState = (int)CurState;
        }

        public void SetAnim(NormalState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (NormalState)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
