/*
 * Maps each WaterTankState value to an Animator state hash and plays that animation when the state
 * changes, keeping the last value played in CurState. StateDic builds the table from the enum
 * names and starts at Idle. SetAnim passes the state to the SM_Animator base as an int, and
 * ChangeAnimState casts it back and plays it.
 */
using DG.Tweening;
using game.Other;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Level_5_1_WaterTank_AnimController : SM_Animator
    {
        private Dictionary<WaterTankState, int> animStateHashDic;

        public WaterTankState CurState { get; private set; }

        public Level_5_1_WaterTank_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<WaterTankState, int>();
            foreach (WaterTankState state in Enum.GetValues(typeof(WaterTankState)))
            {
                // Each hash comes from the enum member's name, so every member needs an Animator
                // state with exactly that name.
                animStateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }
            CurState = WaterTankState.Idle;
            // The inherited int curState is set to match, so the base and this typed property both
            // start at Idle.
            curState = (int)CurState;
        }

        public void SetAnim(WaterTankState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (WaterTankState)state;
            // Plays on layer 0 from normalized time 0, so entering the same state again restarts
            // its animation.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
