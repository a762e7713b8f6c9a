/*
 * Maps each SmallDuckCowState to an animator state hash and plays it through SM_Animator. StateDic
 * starts in Idle, with the typed CurState and the inherited int curState in step, and passes Wink,
 * Finger and Leave to AddLockState. SetAnim forwards the state as an int.
 */
using System.Collections.Generic;
using DG.Tweening;
using game;
using UnityEngine;

namespace other
{
    public class SmallDuckCowAnimController : SM_Animator
    {
        public SmallDuckCowAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        Dictionary<SmallDuckCowState, int> animStateHashDic;

        public SmallDuckCowState CurState { get; private set; }

        protected override void StateDic()
        {
            animStateHashDic = new()
            {
                { SmallDuckCowState.Idle, AnimaHash.state_Idle },
                { SmallDuckCowState.Eat, AnimaHash.state_Eat },
                { SmallDuckCowState.Wink, AnimaHash.state_Wink },
                { SmallDuckCowState.Finger, AnimaHash.state_Finger },
                { SmallDuckCowState.Leave, AnimaHash.state_Leave },
                { SmallDuckCowState.Fart, AnimaHash.state_Fart },
                { SmallDuckCowState.Click, AnimaHash.state_Click },
            };

            CurState = SmallDuckCowState.Idle;
            curState = (int)CurState;

            AddLockState((int)SmallDuckCowState.Wink);
            AddLockState((int)SmallDuckCowState.Finger);
            AddLockState((int)SmallDuckCowState.Leave);
        }

        public void SetAnim(SmallDuckCowState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            // A state absent from animStateHashDic makes this lookup throw KeyNotFoundException.
            CurState = (SmallDuckCowState)state;
            // Restarts the animation on layer 0 from normalized time 0, even when the same state
            // is entered again.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
