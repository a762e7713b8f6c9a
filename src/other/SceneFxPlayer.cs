/*
 * One-shot scene effect. Each Play overload activates the object, optionally moves it and flips
 * its sprite, and plays the Trigger state. The completion callback then deactivates the object
 * again, so it can be played again later.
 */
namespace other
{
    using DG.Tweening;
    using UnityEngine;
    using game;
    using game.Other;
    
    public class SceneFxPlayer : MonoBehaviour, IAnimatorController,IPlug
    {
        private SpriteRenderer body;
        private Animator animator;
        void Awake() 
        {
            // GetComponentInChildren also checks this object itself, so the first SpriteRenderer
            // found becomes the sprite that gets flipped.
            body = transform.GetComponentInChildren<SpriteRenderer>();
            animator = GetComponent<Animator>();
        }

        public void Play(Vector3 pos)
        {
            transform.position = pos;
            gameObject.SetActive(true);
            animator.PlayAnim(AnimaHash.state_Trigger,AnimatorStateComplete);
        }
        
        public void Play()
        {
            gameObject.SetActive(true);
            animator.PlayAnim(AnimaHash.state_Trigger,AnimatorStateComplete);
        }
        
        public void Play(Vector3 pos,bool flipX)
        {
            transform.position = pos;
            gameObject.SetActive(true);
            animator.PlayAnim(AnimaHash.state_Trigger,AnimatorStateComplete);
            // flipX is set after the animation starts. The overloads without a flip argument keep
            // whatever flip the last call left.
            body.flipX = flipX;
        }
        
        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            // Deactivating on completion hides the effect until the next Play call activates it
            // again.
            gameObject.SetActive(false);
        }
    }
}
