/*
 * Drives a boss tentacle's animator from the Level_1_5_Boss_TentacleState enum. StateDic hashes
 * every enum name into a table and starts at Idle in both CurState and the base's int curState.
 * ChangeAnimState plays the hashed state on layer 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    /// <summary>
    /// Plays a boss tentacle's Level_1_5_Boss_TentacleState on the animator state of the same
    /// name, from its start.
    /// </summary>
    public class Level_1_5_Boss_TentacleAnimController : SM_Animator
    {
        public Level_1_5_Boss_TentacleState CurState { get; private set; }

        private Dictionary<Level_1_5_Boss_TentacleState, int> animStateHashDic;

        public Level_1_5_Boss_TentacleAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<Level_1_5_Boss_TentacleState, int>();
            foreach (Level_1_5_Boss_TentacleState state in Enum.GetValues(typeof(Level_1_5_Boss_TentacleState)))
            {
                // The hash is built from the enum name, so the animator state must carry that same
                // name; two enum names with one value would make Add throw.
                animStateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }
            CurState = Level_1_5_Boss_TentacleState.Idle;
            curState = (int)CurState;
        }

        public void SetAnim(Level_1_5_Boss_TentacleState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (Level_1_5_Boss_TentacleState)state;
            // Normalized time 0 restarts the clip even when that state is already playing; an int
            // outside the enum throws KeyNotFoundException.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
