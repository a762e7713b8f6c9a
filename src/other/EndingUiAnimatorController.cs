/*
 * State machine for the ending UI, built on SM_Animator. StateDic builds a hash for every
 * EndingUiState from its name, so each enum value needs an animator state with the same name, and
 * it starts at Idle. SetAnim passes the state on as an int, and ChangeAnimState plays that state
 * from its first frame on layer 0.
 */
using System;
using game;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace other
{
    public class EndingUiAnimatorController : SM_Animator
    {
        private Dictionary<EndingUiState, int> animStateHashDic;

        public EndingUiState CurState { get; private set; }

        public EndingUiAnimatorController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<EndingUiState, int>();
            foreach (EndingUiState state in Enum.GetValues(typeof(EndingUiState)))
            {
                // The hash comes from the enum name. For example, EndingUiState.Idle maps to
                // Animator.StringToHash("Idle").
                animStateHashDic.Add(state,Animator.StringToHash(state.ToString()));
            }
            CurState = EndingUiState.Idle;
            this.curState = (int)CurState;
        }

        public void SetAnim(EndingUiState state)
        {
            SetAnim((int) state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (EndingUiState) state;
            animator.Play(animStateHashDic[CurState],0,0);
        }
    }
}
