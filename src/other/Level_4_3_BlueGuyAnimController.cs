/*
 * Maps each BlueGuyState to an Animator state hash and plays it, tracking the current state as the
 * enum alongside the base class's integer state.
 */
using System;
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{
    public class Level_4_3_BlueGuyAnimController : SM_Animator
    {
        private Dictionary<BlueGuyState, int> animStateHashDic;

        public BlueGuyState CurState { get; private set; }
        public Level_4_3_BlueGuyAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            // Hashes come from the enum names, so every member needs an Animator state of the same
            // name; two members sharing a value would make Add throw.
            animStateHashDic = new Dictionary<BlueGuyState, int>();
            foreach (BlueGuyState state in Enum.GetValues(typeof(BlueGuyState)))
            {
                animStateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }

            // Sets the starting state in both fields without playing a clip.
            CurState = BlueGuyState.Form_1_Idle_1;
            curState = (int)CurState;
        }

        public void SetAnim(BlueGuyState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (BlueGuyState)state;
            // Restarts the clip from normalized time 0 on layer 0, even when the state has not
            // changed.
            animator.Play(animStateHashDic[CurState], 0, 0f);
        }
    }
}
