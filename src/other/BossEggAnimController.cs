/*
 * Maps each BossEggState to an animator state hash. When the SM_Animator base calls
 * ChangeAnimState, it plays that state on layer 0 and records it as CurState.
 */
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{
    public class BossEggAnimController : SM_Animator
    {
        public BossEggState CurState { get; private set; }

        private Dictionary<BossEggState, int> animStateHashDic;

        public BossEggAnimController(MonoBehaviour mono) : base(mono) { }
        
        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<BossEggState, int>()
            {
                { BossEggState.Idle, AnimaHash.state_Idle },
                { BossEggState.Click, AnimaHash.state_Click },
                { BossEggState.Born, AnimaHash.state_Born },
                { BossEggState.Idle_2, AnimaHash.state_Idle_2 }
            };
            CurState = BossEggState.Idle;
            // Also sets the base class's int curState, so both the enum and the int view start at
            // Idle.
            curState = (int)CurState;
        }
        
        public void SetAnim(BossEggState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (BossEggState)state;
            // Normalized time 0 restarts the clip even if the same state is already playing. A
            // state with no entry in the dictionary throws KeyNotFoundException here.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
