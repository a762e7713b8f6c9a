/*
 * Drives a clickable map cloud. The first click plays the click animation and hides the object
 * after a fixed delay. ResetCloud brings it back idle, with its animator paused for cloudDelayTime
 * seconds.
 */
using game;
using other;
using UnityEngine;
using UnityEngine.Events;

namespace ui
{
    public class UIMapCloud: UiEvent
    {
        /// <summary>
        /// Seconds ResetCloud waits before re-enabling the animator. Set in the inspector; defaults
        /// to 1.
        /// </summary>
        [SerializeField] private float cloudDelayTime = 1;
        protected Animator animator;
        protected bool isClick;
        protected bool randomMove;
        protected void Awake()
        {
            animator = GetComponent<Animator>();
        }

        protected override void OnCursorClick()
        {
            // isClick blocks repeat clicks until ResetCloud clears it.
            if (isClick) return;
            isClick = true;
            base.OnCursorClick();
            animator.Play(AnimaHash.state_Click);
            this.DelayExecute(0.62f,()=>
            {
                this.gameObject.SetActive(false);
            });
        }

        public void ResetCloud()
        {
            isClick = false;
            gameObject.SetActive(true);
            animator.enabled = false;
            animator.Play(AnimaHash.state_Idle);
            this.DelayExecute(cloudDelayTime,()=>
            {
                animator.enabled = true;
            });
        }
    }
}
