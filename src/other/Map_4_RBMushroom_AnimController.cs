/*
 * Maps each Map4_RBMushroomState to the Animator hash of its name, so every enum member needs an
 * Animator state named exactly like it. The controller starts in Idle and sets the base int state
 * to match.
 */
using System;
using System.Collections.Generic;
using game.Other;
using UnityEngine;

namespace other
{
    public class Map_4_RBMushroom_AnimController :SM_Animator
    {
        private Dictionary<Map4_RBMushroomState, int> animStateHashDic;
        public Map4_RBMushroomState CurState { get; private set; }

        public Map_4_RBMushroom_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<Map4_RBMushroomState, int>();
            foreach (Map4_RBMushroomState value in Enum.GetValues(typeof(Map4_RBMushroomState)))
            {
                animStateHashDic.Add(value,Animator.StringToHash(value.ToString()));
            }
            CurState = Map4_RBMushroomState.Idle;
            curState = (int)CurState;
        }

        public void SetAnim(Map4_RBMushroomState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (Map4_RBMushroomState)state;
            // Plays from normalized time 0 on layer 0, so setting the same state again restarts
            // it.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
