/*
 * Maps each Pvz_TombState to the Animator state of the same name. SetAnim passes the typed state
 * to the base as an int, and ChangeAnimState casts it back and plays the matching clip from the
 * start on layer 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game;
using game.Other;

namespace other
{
    public class PVZ_Tomb_AnimController : SM_Animator
    {
        private Dictionary<Pvz_TombState, int> animStateHashDic;
        public Pvz_TombState CurState { get; private set; }
        public PVZ_Tomb_AnimController(MonoBehaviour mono) : base(mono) {}

        protected override void StateDic() 
        {
            // Each member name is hashed with Animator.StringToHash, so the Animator's state names
            // must match the enum exactly; the controller starts in Idle.
            animStateHashDic = new Dictionary<Pvz_TombState, int>();
            foreach (Pvz_TombState item in Enum.GetValues(typeof(Pvz_TombState))) 
            {
                animStateHashDic.Add(item, Animator.StringToHash(item.ToString()));
            }
            CurState = Pvz_TombState.Idle;
            curState = (int)CurState;
        }
        public void SetAnim(Pvz_TombState state) { base.SetAnim((int)state); }
        protected override void ChangeAnimState(int state)
        {
            CurState = (Pvz_TombState)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
