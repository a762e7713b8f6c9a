/*
 * Animator wrapper for the lake fairy in which each LakeFairState maps to a directional idle or
 * attack clip or to the Active or Inactive clip. The machine starts in Inactive, and
 * ChangeAnimState plays the clip for whatever state the base SM_Animator settles on.
 */
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{

    /// <summary>
    /// 动画播放状态机
    /// </summary>
    public class LakeFairAnimController : SM_Animator
    {
        /// <summary>
        /// 动画hash值字典
        /// </summary>
        private Dictionary<LakeFairState, int> animStateHashDic;

        public LakeFairState CurState { get; private set; }

        public LakeFairAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<LakeFairState, int>
            {
                { LakeFairState.IdleLeft, AnimaHash.state_Idle_Left },
                { LakeFairState.IdleRight, AnimaHash.state_Idle_Right },
                { LakeFairState.AtkLeft, AnimaHash.state_Attack_Left },
                { LakeFairState.AtkRight, AnimaHash.state_Attack_Right },
                { LakeFairState.Active, AnimaHash.state_Active },
                { LakeFairState.Inactive, AnimaHash.state_Inactive },
            };
            
            CurState = LakeFairState.Inactive;
            curState = (int)CurState;
            // Both attack directions and the Active transformation are passed to AddLockState,
            // while the two idles and Inactive are not.
            AddLockState((int)LakeFairState.AtkLeft);
            AddLockState((int)LakeFairState.AtkRight);
            AddLockState((int)LakeFairState.Active);

        }

        public void SetAnim(LakeFairState state)
        {
            SetAnim((int)state);
        }
        
        protected override void ChangeAnimState(int state)
        {
            CurState = (LakeFairState)state;
            // Play on layer 0 from time 0 restarts the clip; states outside the dictionary throw
            // KeyNotFoundException.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
