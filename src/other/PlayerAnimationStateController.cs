/*
 * Animator state behaviour that forwards the short name hash of each state it is attached to, on
 * entry and on exit, through two static events that any listener can subscribe to.
 */
using System;
using UnityEngine;

namespace other
{
    public class PlayerAnimationStateController : StateMachineBehaviour
    {
        public static event System.Action<int> OnAnimationEnter;
        public static event System.Action<int> OnAnimationExit;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            OnAnimationEnter?.Invoke(stateInfo.shortNameHash);
        }
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            OnAnimationExit?.Invoke(stateInfo.shortNameHash);
        }

    }
}
