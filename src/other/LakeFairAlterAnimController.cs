/*
 * Animator wrapper for the lake fairy altar that maps each LakeFairAlterState to an Animator state
 * hash and starts in Inactive. It plays the mapped clip whenever the base SM_Animator changes
 * state through ChangeAnimState.
 */
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{

    /// <summary>
    /// 动画播放状态机
    /// </summary>
    public class LakeFairAlterAnimController : SM_Animator
    {
        /// <summary>
        /// 动画hash值字典
        /// </summary>
        private Dictionary<LakeFairAlterState, int> animStateHashDic;

        public LakeFairAlterState CurState { get; private set; }

        public LakeFairAlterAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<LakeFairAlterState, int>
            {   // 改动画要注意这个
                { LakeFairAlterState.Active, AnimaHash.state_Active },
                { LakeFairAlterState.Trigger, AnimaHash.state_Trigger },
                { LakeFairAlterState.Inactive, AnimaHash.state_Inactive },
                { LakeFairAlterState.Idle, AnimaHash.state_Idle },
            };
            CurState = LakeFairAlterState.Inactive;
            curState = (int)CurState;
            // Trigger is the only state registered with the base class's AddLockState; the other
            // three are not.
            AddLockState((int) LakeFairAlterState.Trigger);

        }

        public void SetAnim(LakeFairAlterState state)
        {
            SetAnim((int)state);
        }
        
        protected override void ChangeAnimState(int state)
        {
            CurState = (LakeFairAlterState)state;
            // Restarts the clip at time 0 on layer 0; an unmapped state throws
            // KeyNotFoundException.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
