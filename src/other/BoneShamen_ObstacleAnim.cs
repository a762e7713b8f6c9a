/*
 * Maps each BoneShamen_Obstacle_State to an animator state hash and drives it through the
 * SM_Animator base. SetAnim and ChangeAnimState wrap the base's int states with enum casts.
 */
using System.Collections.Generic;
using game;
using UnityEngine;

namespace other
{
    public class BoneShamen_ObstacleAnim : SM_Animator
    {
        private Dictionary<BoneShamen_Obstacle_State, int> animStateHashDic;
        
        public BoneShamen_ObstacleAnim(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<BoneShamen_Obstacle_State, int>()
            {
                { BoneShamen_Obstacle_State.Idle, AnimaHash.state_Idle },
                { BoneShamen_Obstacle_State.Appear, AnimaHash.state_Appear },
                { BoneShamen_Obstacle_State.Dig, AnimaHash.state_Dig },
                { BoneShamen_Obstacle_State.Dead, AnimaHash.state_Dead },
                
            };
            
            // Starts in Idle and also writes the base's int curState, so both views agree. Idle,
            // Dig and Dead are registered with AddLockState; Appear is not.
            CurState = BoneShamen_Obstacle_State.Idle;
            curState = (int)CurState;
            
            AddLockState((int)BoneShamen_Obstacle_State.Idle);
            AddLockState((int)BoneShamen_Obstacle_State.Dig);
            AddLockState((int)BoneShamen_Obstacle_State.Dead);
        }
        
        public BoneShamen_Obstacle_State CurState { get; private set; }
        
        public void SetAnim(BoneShamen_Obstacle_State state)
        {
            base.SetAnim((int)state);
        }

        /// <summary>
        /// Records the state before playing it, and the clip restarts from time 0 on layer 0. A
        /// state missing from the dictionary would throw KeyNotFoundException.
        /// </summary>
        protected override void ChangeAnimState(int state)
        {
            CurState = (BoneShamen_Obstacle_State)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
