/*
 * Maps each BtnState value to its Animator state hash and plays that clip when the base
 * SM_Animator asks for a state change. SetAnim casts the enum to the int the base class works
 * with, and ChangeAnimState casts it back, records it in CurState and restarts the clip.
 */
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{
    /// <summary>
    /// 动画播放状态机
    /// </summary>
    public class BtnTutorialAnimController : SM_Animator
    {
        /// <summary>
        /// 动画hash值字典
        /// </summary>
        private Dictionary<BtnState, int> animStateHashDic;

        public BtnState CurState { get; private set; }

        public BtnTutorialAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<BtnState, int>
            {
                // 改动画要注意这个
                { BtnState.EIdle, AnimaHash.state_EIdle },
                { BtnState.EPress, AnimaHash.state_EPress },
                { BtnState.EPressing, AnimaHash.state_EPressing },
                { BtnState.SpaceIdle, AnimaHash.state_SpaceIdle },
                { BtnState.SpacePress, AnimaHash.state_SpacePress },
                { BtnState.QPress, AnimaHash.state_QPress },
                { BtnState.WASDPress, AnimaHash.state_WASDPress },
                { BtnState.LeftClick, AnimaHash.state_LeftClick },
                { BtnState.RightClick, AnimaHash.state_RightClick },
            };
            // CurState is never assigned before this line, so the base curState starts at the
            // enum's default value.
            curState = (int)CurState;
        }

        public void SetAnim(BtnState state)
        {
            SetAnim((int)state);
        }
        
        protected override void ChangeAnimState(int state)
        {
            CurState = (BtnState)state;
            // Layer 0 and normalized time 0 restart the clip from its first frame; a state missing
            // from the dictionary throws KeyNotFoundException.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
