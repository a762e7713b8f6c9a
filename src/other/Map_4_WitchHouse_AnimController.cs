/*
 * Maps each WitchHouseState value to an Animator state hash and keeps the state last played in
 * CurState. StateDic fills the table from the enum member names and starts at Idle. SetAnim
 * forwards the state to the SM_Animator base as an int, and ChangeAnimState converts it back and
 * plays the matching hash.
 */
using DG.Tweening;
using game.Other;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Map_4_WitchHouse_AnimController : SM_Animator
    {
        private Dictionary<WitchHouseState, int> animStateHashDic;

        public WitchHouseState CurState { get; private set; }

        public Map_4_WitchHouse_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<WitchHouseState, int>();
            foreach (WitchHouseState state in Enum.GetValues(typeof(WitchHouseState)))
            {
                // Every WitchHouseState member needs an Animator state of the same name, because
                // the hash comes from that name.
                animStateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }
            CurState = WitchHouseState.Idle;
            // The inherited int curState is set too, so the base and CurState both start at Idle.
            curState = (int)CurState;
        }

        public void SetAnim(WitchHouseState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (WitchHouseState)state;
            // Plays on layer 0 from normalized time 0, so a repeated state restarts from its first
            // frame.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
