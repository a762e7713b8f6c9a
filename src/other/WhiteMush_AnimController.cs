/*
 * Maps each MushState to the Animator state of the same name, starts in Idle_1, and plays the
 * mapped state from the start on layer 0 whenever the state changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game;
using game.Other;

namespace other
{
    public class WhiteMush_AnimController : SM_Animator
    {
        private Dictionary<MushState, int> animStateHashDic;
        public MushState CurState { get; private set; }
        public WhiteMush_AnimController(MonoBehaviour mono) : base(mono) {}

        protected override void StateDic() 
        {
            animStateHashDic = new Dictionary<MushState, int>();
            foreach (MushState item in Enum.GetValues(typeof(MushState))) 
            {
                animStateHashDic.Add(item, Animator.StringToHash(item.ToString()));
            }
            // Idle_1 is the starting state, the same state Level_4_4_Mush sets in its Awake.
            CurState = MushState.Idle_1;
            curState = (int)CurState;
        }
        public void SetAnim(MushState state) { base.SetAnim((int)state); }
        protected override void ChangeAnimState(int state)
        {
            CurState = (MushState)state;
            // An int that is not a MushState member has no entry in the dictionary, so this lookup
            // throws.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
