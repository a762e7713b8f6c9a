/*
 * Turns the level 2-5 boss's Level_2_5_BossState values into animator playback. StateDic maps
 * every enum name to its Animator hash and starts at Enter_Before. ChangeAnimState plays the
 * mapped state on layer 0 from time 0.
 */
using System;
using System.Collections.Generic;
using Enemy;
using UnityEngine;

namespace other
{
    /// <summary>
    /// Plays the level 2-5 boss's Level_2_5_BossState on the animator state of the same name, from
    /// its start.
    /// </summary>
    public class Level_2_5_Boss_AnimController : SM_Animator
    {
        public Level_2_5_BossState CurState { get; private set; }

        private Dictionary<Level_2_5_BossState, int> animStateHashDic;

        public Level_2_5_Boss_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<Level_2_5_BossState, int>();
            foreach (Level_2_5_BossState state in Enum.GetValues(typeof(Level_2_5_BossState)))
            {
                // Animator state names must equal the enum names, since the hash is taken from
                // ToString().
                animStateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }
            CurState = Level_2_5_BossState.Enter_Before;
            curState = (int)CurState;
        }

        public void SetAnim(Level_2_5_BossState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (Level_2_5_BossState)state;
            // Restarts even if the state is current; a value cast from an int outside the enum
            // misses the table and the lookup throws.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
