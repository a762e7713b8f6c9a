/*
 * A small mushroom driven by a state-based animation controller. It remembers where it started and
 * can play any MushState, and Leave walks it back to that spot and then deactivates it.
 */
using game;
using game.Other;
using UnityEngine;
using DG.Tweening;
using tool;

namespace other
{
    public class Level_4_4_Mush : MonoBehaviour, IAnimatorController, IPlug
    {
        private WhiteMush_AnimController animator;
        public MushState curState
        {
            get {return animator.CurState;}
            set { animator.SetAnim(value); }
        }
        /// <summary>
        /// Start position captured in Awake; Leave walks back to this point.
        /// </summary>
        private Vector3 pos;
        protected virtual void Awake()
        {
            animator = new WhiteMush_AnimController(this);
            curState = MushState.Idle_1;

            pos = transform.position;
        }
        public virtual void ChangeState(MushState state)
        {
            curState = state;
        }
        public void Leave()
        {
            ChangeState(MushState.Leave);
            // Mirrors the mushroom on the x axis for the walk back.
            transform.localScale = new Vector3(-1, 1, 1);
            this.DoSpeedMove(3, pos,()=> { gameObject.SetActive(false); });
        }
        
        public void AnimatorStateEnter()
        {
        }
        public virtual void AnimatorStateComplete()
        {
            // Only Idle_2 ends by itself, returning to Idle_1; the other listed states keep their
            // current clip.
            switch (curState)
            {
                case MushState.Idle_2:
                    curState = MushState.Idle_1;
                    break;
                case MushState.Idle_1:
                case MushState.Skill:
                case MushState.Leave:
                    break;
            }
        }
    }
}
