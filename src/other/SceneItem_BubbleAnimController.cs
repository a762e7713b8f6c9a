/*
 * Bubble controller with a single animation: SetAnim plays state_Play on layer 0 from time 0
 * whatever number it receives, stores that number as curState, then calls WaitStateComplete.
 */
using game;
using UnityEngine;

namespace other
{
    public class SceneItem_BubbleAnimController : SM_Animator
    {
        public SceneItem_BubbleAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        public void PlayAnim()
        {
            SetAnim(0);
        }

        protected override void SetAnim(int state)
        {
            ChangeAnimState(state);
            curState = state;
            WaitStateComplete();
        }

        protected override void ChangeAnimState(int state)
        {
            animator.Play(AnimaHash.state_Play, 0, 0);
        }
    }
}
