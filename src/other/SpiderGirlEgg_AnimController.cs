/*
 * Animation state machine for the spider egg. It maps four egg states to animator hashes and
 * starts in Idle with Destroy locked. On each change it stores the new state and replays that
 * animator state from the beginning on layer 0.
 */
using System.Collections.Generic;
using UnityEngine;
using game;
using game.Other;

namespace other
{
    public class SpiderGirlEgg_AnimController : SM_Animator
    {
        private Dictionary<SpiderGirlEgg_State, int> animStateHashDic;

        public SpiderGirlEgg_State CurState { get; private set; }

        /// <summary>
        /// Normalized time of the current layer-0 state: 1 marks one full pass of the clip, and
        /// higher values mean it looped or held.
        /// </summary>
        public float animTime { get => animator.GetCurrentAnimatorStateInfo(0).normalizedTime; }

        public SpiderGirlEgg_AnimController(MonoBehaviour mono) : base(mono) { }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<SpiderGirlEgg_State, int>
            {
                {SpiderGirlEgg_State.Appear,AnimaHash.state_Appear},
                {SpiderGirlEgg_State.Idle, AnimaHash.state_Idle},
                {SpiderGirlEgg_State.Click, AnimaHash.state_Click},
                {SpiderGirlEgg_State.Destroy, AnimaHash.state_Destroy},
            };
            CurState = SpiderGirlEgg_State.Idle;
            curState = (int)CurState;
            AddLockState((int)SpiderGirlEgg_State.Destroy);
        }

        public void SetAnim(SpiderGirlEgg_State state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (SpiderGirlEgg_State)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
