/*
 * Maps each SGageState to an animator state hash for the stone gate, with Idle_2_Click using the
 * Click animation. The controller starts in Idle_0, with the typed CurState and the inherited int
 * curState both set. Idle_3 is passed to AddLockState. ChangeAnimState records the new state and
 * restarts its animation on layer 0 from time 0.
 */
using System.Collections.Generic;
using Enemy;
using game;
using tool;
using DG.Tweening;
using UnityEngine;

namespace other
{
    public class SGageAnimController : SM_Animator
    {
        public SGageAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        Dictionary<SGageState, int> animStateHashDic;

        public SGageState CurState { get; private set; }

        protected override void StateDic()
        {
            animStateHashDic = new()
            {
                { SGageState.Idle_0, AnimaHash.state_Idle_0 },
                { SGageState.Idle_1, AnimaHash.state_Idle_1 },
                { SGageState.Idle_2, AnimaHash.state_Idle_2 },
                { SGageState.Idle_2_Click, AnimaHash.state_Click },
                { SGageState.Idle_3, AnimaHash.state_Idle_3 },
            };

            CurState = SGageState.Idle_0;
            curState = (int)CurState;

            AddLockState((int)SGageState.Idle_3);
        }

        public void SetAnim(SGageState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (SGageState)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
