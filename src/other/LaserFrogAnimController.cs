/*
 * Animator wrapper for the laser frog that maps Idle, Skill, CoolDown and Recover to Animator
 * hashes and starts in Idle. It plays the chosen clip whenever the base SM_Animator changes state.
 */
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{

    /// <summary>
    /// 动画播放状态机
    /// </summary>
    public class LaserFrogAnimController : SM_Animator
    {
        /// <summary>
        /// 动画hash值字典
        /// </summary>
        private Dictionary<LaserFrogState, int> animStateHashDic;

        public LaserFrogState CurState { get; private set; }

        public LaserFrogAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<LaserFrogState, int>
            {   // 改动画要注意这个
                { LaserFrogState.Idle, AnimaHash.state_Idle },
                { LaserFrogState.Skill, AnimaHash.state_Skill },
                { LaserFrogState.CoolDown, AnimaHash.state_CoolDown },
                { LaserFrogState.Recover, AnimaHash.state_Recover },
            };
            CurState = LaserFrogState.Idle;
            curState = (int)CurState;
            // Skill is the one state given to AddLockState.
            AddLockState((int) LaserFrogState.Skill);
        }

        public void SetAnim(LaserFrogState state)
        {
            SetAnim((int)state);
        }
        
        protected override void ChangeAnimState(int state)
        {
            CurState = (LaserFrogState)state;
            // Layer 0 and time 0 restart the clip from its beginning; an unmapped state throws
            // KeyNotFoundException.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
