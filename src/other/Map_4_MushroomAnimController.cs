/*
 * Maps each Map_4_MushroomState to the Animator state of the same name, plays it whenever the
 * state is set, and keeps the typed current state for Map_4_Mushroom.
 */
using game.Other;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Map_4_MushroomAnimController : SM_Animator
    {
        Dictionary<Map_4_MushroomState, int> animStateHashDic;
        public Map_4_MushroomState CurState { get; private set; }

        public Map_4_MushroomAnimController(MonoBehaviour mono) : base(mono) { }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<Map_4_MushroomState, int>();
            foreach (Map_4_MushroomState item in Enum.GetValues(typeof(Map_4_MushroomState)))
            {
                // Hashes each enum name, so the Animator needs a state named exactly like every
                // enum value, e.g. "Red_Spawn".
                animStateHashDic.Add(item, Animator.StringToHash(item.ToString()));
            }
            CurState = Map_4_MushroomState.Blue_Idle;
            curState = (int)CurState;
        }
        public void SetAnim(Map_4_MushroomState state) => base.SetAnim((int)state);


        protected override void ChangeAnimState(int state)
        {
            CurState = (Map_4_MushroomState)state;
            // Plays on layer 0 from normalized time 0, so each change starts its animation from
            // the beginning.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }

    }

}
