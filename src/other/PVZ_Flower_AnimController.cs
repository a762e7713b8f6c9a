/*
 * Maps each FlowState to the Animator state of the same name and plays that state from the
 * beginning whenever the state changes. SetAnim passes the typed value on as an int.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game;
using game.Other;

namespace other
{
    public class PVZ_Flower_AnimController : SM_Animator
    {
        private Dictionary<FlowState, int> animStateHashDic;
        public FlowState CurState { get; private set; }
        public PVZ_Flower_AnimController(MonoBehaviour mono) : base(mono) {}

        protected override void StateDic() 
        {
            // Hashes come from the enum member names, so the Animator must have a state named
            // exactly like each member.
            animStateHashDic = new Dictionary<FlowState, int>();
            foreach (FlowState item in Enum.GetValues(typeof(FlowState))) 
            {
                animStateHashDic.Add(item, Animator.StringToHash(item.ToString()));
            }
            CurState = FlowState.Idle;
            curState = (int)CurState;
        }
        public void SetAnim(FlowState state) { base.SetAnim((int)state); }
        protected override void ChangeAnimState(int state)
        {
            CurState = (FlowState)state;
            // Plays on layer 0 from normalized time 0, so the clip restarts on every change.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
