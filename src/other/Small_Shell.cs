/*
 * Declares a clickable shell that takes part in animator callbacks with empty Awake,
 * AnimatorStateEnter and AnimatorStateComplete, adding no behaviour of its own.
 */
using game.Detail;
using UnityEngine;

namespace other
{
    public class Small_Shell : ClickableItem, game.Other.IAnimatorController, IPlug
    {
        void Awake()
        {
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
        }
    }
}
