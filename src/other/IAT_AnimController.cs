using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{
    /// <summary>
    /// Idle / Active / Trigger: plays the NormalState of a click prop (Idle, Active and Trigger
    /// animator states), each from its start.
    /// </summary>
    public class IAT_AnimController : SM_Animator
    {
        public NormalState CurState { get; private set; }

        private Dictionary<NormalState, int> animStateHashDic;

        public IAT_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<NormalState, int>
            {
                { NormalState.Idle, AnimaHash.state_Idle },
                { NormalState.Active, AnimaHash.state_Active },
                { NormalState.Trigger, AnimaHash.state_Trigger },
            };
            // Seeded without playing, so the owner's first SetAnim to Idle plays nothing; owners
            // start from Active or Idle as they need.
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
