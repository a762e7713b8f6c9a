using System;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    /// <summary>
    /// Plays a defence post's DefensePointState on the animator state of the same name, from its
    /// start. Attack is locked, so the post's per-frame state choice cannot cut a shot short.
    /// </summary>
    public class DefensePointAnimController : SM_Animator
    {
        public DefensePointState CurState { get; private set; }

        private Dictionary<DefensePointState, int> animStateHashDic;

        public DefensePointAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<DefensePointState, int>();
            foreach (DefensePointState state in Enum.GetValues(typeof(DefensePointState)))
            {
                animStateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }
            CurState = DefensePointState.Idle;
            curState = (int)CurState;
            AddLockState((int)DefensePointState.Attack);
        }

        public void SetAnim(DefensePointState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (DefensePointState)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
