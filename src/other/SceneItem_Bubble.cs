/*
 * Plays a one-shot bubble animation each time the object is enabled and deactivates it when the
 * animation completes, so PlayBubble only needs to activate the GameObject.
 */
using UnityEngine;

namespace other
{
    public class SceneItem_Bubble : MonoBehaviour, game.Other.IAnimatorController, IPlug
    {
        Animator animator;
        SpriteRenderer spriteRenderer;
        SceneItem_BubbleAnimController sceneItemBubbleAnimController;

        void Awake()
        {
            animator = GetComponent<Animator>();
            spriteRenderer = GetComponent<SpriteRenderer>();

            // Created in Awake, which Unity runs before the first OnEnable, so OnEnable can
            // already call PlayAnim.
            sceneItemBubbleAnimController = new SceneItem_BubbleAnimController(this);
        }

        private void OnEnable()
        {
            sceneItemBubbleAnimController.PlayAnim();
        }

        public void PlayBubble()
        {
            gameObject.SetActive(true);
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            gameObject.SetActive(false);
        }
    }
}
