/*
 * Plays the boss's Animator states from a Level_4_5_BossState value. Each enum name is hashed with
 * Animator.StringToHash, so every enum name must match an Animator state name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Level_4_5_Boss_AnimController : SM_Animator
    {
        public Level_4_5_Boss_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        private Dictionary<Level_4_5_BossState, int> animStateHashDic;

        /// <summary>
        /// Builds the hash table from every enum value, then starts in Idle_1 and copies it into
        /// the base class's integer curState so both stay in step.
        /// </summary>
        protected override void StateDic()
        {
            this.animStateHashDic = new Dictionary<Level_4_5_BossState, int>();
            foreach (Level_4_5_BossState animState in Enum.GetValues(typeof(Level_4_5_BossState)))
            {
                this.animStateHashDic.Add(animState, Animator.StringToHash(animState.ToString()));
            }
            this.CurState = Level_4_5_BossState.Idle_1;
            this.curState = (int)this.CurState;
        }

        public Level_4_5_BossState CurState { get; private set; }

        public void SetAnim(Level_4_5_BossState state)
        {
            this.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            this.CurState = (Level_4_5_BossState)state;
            // Plays on layer 0 from normalized time 0. An int that is not an enum value has no key
            // here and throws.
            animator.Play(this.animStateHashDic[this.CurState], 0, 0f);
        }
    }
}
