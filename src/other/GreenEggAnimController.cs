/*
 * Same pattern as the boss egg's controller, but for GreenEggState. It maps four states to
 * animator hashes and plays the chosen one from its start on layer 0. It also registers the click,
 * trigger and disappear states as lock states with the base class.
 */
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{
    public class GreenEggAnimController : SM_Animator
    {
        public GreenEggState CurState { get; private set; }

        private Dictionary<GreenEggState, int> animStateHashDic;

        public GreenEggAnimController(MonoBehaviour mono) : base(mono) { }
        
        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<GreenEggState, int>()
            {
                { GreenEggState.Idle, AnimaHash.state_Idle },
                { GreenEggState.Click, AnimaHash.state_Click },
                { GreenEggState.Trigger, AnimaHash.state_Trigger },
                { GreenEggState.Disappear, AnimaHash.state_Disappear },
            };
            CurState = GreenEggState.Idle;
            curState = (int)CurState;
            
            // Registers Click, Trigger and Disappear through the base class's AddLockState. Idle
            // is deliberately left out of that set.
            AddLockState((int)GreenEggState.Click);
            AddLockState((int)GreenEggState.Trigger);
            AddLockState((int)GreenEggState.Disappear);
        }
        
        public void SetAnim(GreenEggState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (GreenEggState)state;
            // A GreenEggState missing from animStateHashDic would throw KeyNotFoundException here.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
