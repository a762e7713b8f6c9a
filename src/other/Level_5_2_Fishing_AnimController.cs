/*
 * Maps each FishingState value to an Animator state hash and records the state last played in
 * CurState. StateDic builds the table from the enum names and starts at Idle. SetAnim passes the
 * state to the SM_Animator base as an int, and ChangeAnimState casts it back and plays that hash.
 */
using DG.Tweening;
using game.Other;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Level_5_2_Fishing_AnimController : SM_Animator
    {
        private Dictionary<FishingState, int> animStateHashDic;

        public FishingState CurState { get; private set; }

        public Level_5_2_Fishing_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<FishingState, int>();
            foreach (FishingState state in Enum.GetValues(typeof(FishingState)))
            {
                // Hashes are made from the enum member names, so each FishingState needs an
                // Animator state of the same name.
                animStateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }
            CurState = FishingState.Idle;
            // The inherited int curState is set to match, so both views start at Idle.
            curState = (int)CurState;
        }

        public void SetAnim(FishingState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (FishingState)state;
            // Plays on layer 0 from the start of the clip, so setting the same state again
            // restarts it.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
