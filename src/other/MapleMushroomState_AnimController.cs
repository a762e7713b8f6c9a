/*
 * Maps each MapleMushroomState to the Animator hash of its name, so every enum member needs an
 * Animator state with that exact name. The controller starts in Walk and sets the base int state
 * to match.
 */
using System;
using System.Collections.Generic;
using game.Other;
using UnityEngine;

namespace other
{
    public class MapleMushroomState_AnimController :SM_Animator
    {
        private Dictionary<MapleMushroomState, int> animStateHashDic;
        public MapleMushroomState CurState { get; private set; }

        public MapleMushroomState_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<MapleMushroomState, int>();
            foreach (MapleMushroomState state in Enum.GetValues(typeof(MapleMushroomState)))
            {
                var hash = Animator.StringToHash(state.ToString());
                animStateHashDic.Add(state, hash);
            }
            CurState = MapleMushroomState.Walk;
            curState = (int)CurState;
        }

        public void SetAnim(MapleMushroomState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (MapleMushroomState)state;
            var hash = animStateHashDic[CurState];
            // Plays from normalized time 0 on layer 0, so a repeated Click restarts the animation.
            animator.Play(hash, 0, 0);
        }
    }
}
