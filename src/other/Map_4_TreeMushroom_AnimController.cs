/*
 * Uses the same scheme for Map_4_TreeMushroom_State: each value plays the Animator state with its
 * name, and CurState keeps the typed value for Map4_TreeMushroom.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Map_4_TreeMushroom_AnimController : SM_Animator
    {
        Dictionary<Map_4_TreeMushroom_State, int> animStateHashDic;
        public Map_4_TreeMushroom_State CurState { get; private set; }

        public Map_4_TreeMushroom_AnimController(MonoBehaviour mono) : base(mono) { }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<Map_4_TreeMushroom_State, int>();
            foreach (Map_4_TreeMushroom_State item in Enum.GetValues(typeof(Map_4_TreeMushroom_State)))
            {
                animStateHashDic.Add(item, Animator.StringToHash(item.ToString()));
            }
            // Starts in Idle, which Map4_TreeMushroom's Init and OnPopObj replace with Appear.
            CurState = Map_4_TreeMushroom_State.Idle;
            curState = (int)CurState;
        }
        public void SetAnim(Map_4_TreeMushroom_State state) => base.SetAnim((int)state);


        protected override void ChangeAnimState(int state)
        {
            CurState = (Map_4_TreeMushroom_State)state;
            // Plays on layer 0 from normalized time 0, so each change starts its animation from
            // the beginning.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
