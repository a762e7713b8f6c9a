using System;
using System.Collections;
using System.Collections.Generic;
using other;
using plug;
using UnityEngine;

namespace game.Other
{
    /// <summary>
    /// Animator component of a character. Subclasses map their int states to animator states;
    /// this class refuses the unchanged state, keeps a lock state until its clip completes unless
    /// ForceChangeState lets the new state through, and reports enter and complete to the owner.
    /// </summary>
    public abstract class BaseAnimController : AbstractComponent
    {
        protected IAnimatorController animatorController;

        /// <summary>
        /// The Animator on the character's own object, where its clip events arrive too.
        /// </summary>
        protected Animator animator;

        /// <summary>
        /// Set when a lock state is played, cleared when that state completes or the go is pooled.
        /// </summary>
        protected bool selfStateLock;

        /// <summary>
        /// Locked states in this list still leave skills free.
        /// </summary>
        protected List<int> dontLockSkillState = new List<int>();

        private List<int> lockStateList = new List<int>();

        private List<int> forceChangeStateList = new List<int>();

        /// <summary>
        /// A lock state asked for while another lock plays (the druid's change at half hp, say),
        /// played when that lock completes; a state that gets through first drops it.
        /// </summary>
        private int? waitingState;

        private Coroutine waitCoroutine;

        /// <summary>
        /// The current state as an int, the key of the lock and force lists.
        /// </summary>
        protected abstract int curState { get; }

        /// <summary>
        /// True while a locked state keeps skills from being used.
        /// </summary>
        public bool stateLock => CheckSkillLockState();

        protected BaseAnimController(ASGo go, IAnimatorController animatorController) : base(go)
        {
            this.animatorController = animatorController;
            animator = go.GetComponent<Animator>();
            SetStateDic();
        }

        /// <summary>
        /// Builds the state to hash table and the lock states.
        /// </summary>
        protected abstract void SetStateDic();

        /// <summary>
        /// Plays the animator state for the int state and records it as current.
        /// </summary>
        protected abstract void ChangeAnimState(int state);

        protected void AddLockState(int state)
        {
            lockStateList.Add(state);
        }

        protected void AddLockState(Enum state)
        {
            AddLockState(Convert.ToInt32(state));
        }

        protected void AddForceChangeState(int state)
        {
            forceChangeStateList.Add(state);
        }

        /// <summary>
        /// Whether newState may cut into the lock state now playing.
        /// </summary>
        protected virtual bool ForceChangeState(int newState)
        {
            return forceChangeStateList.Contains(newState);
        }

        protected virtual bool CheckSkillLockState()
        {
            return selfStateLock && !dontLockSkillState.Contains(curState);
        }

        protected void SetAnim(int state)
        {
            if (state == curState)
                return;
            if (selfStateLock && !ForceChangeState(state))
            {
                if (lockStateList.Contains(state))
                    waitingState = state;
                return;
            }
            ChangeState(state);
        }

        /// <summary>
        /// Plays the state without the checks of SetAnim, so the current state can be replayed.
        /// </summary>
        protected void ChangeState(int state)
        {
            waitingState = null;
            ChangeAnimState(state);
            selfStateLock = lockStateList.Contains(state);
            WaitStateComplete(state);
        }

        /// <summary>
        /// Tells the owner the state has started, and completes it after its clip. A wait still
        /// running for an earlier state is dropped, so only the newest state completes.
        /// </summary>
        protected virtual void WaitStateComplete(int tempState)
        {
            if (waitCoroutine != null)
                go.StopCoroutine(waitCoroutine);
            // Started before the owner hears of the state, so a SetAnim from its
            // AnimatorStateEnter replaces this wait with its own.
            waitCoroutine = go.StartCoroutine(WaitClipComplete(tempState));
            animatorController.AnimatorStateEnter();
        }

        private IEnumerator WaitClipComplete(int tempState)
        {
            // Play takes effect at the animator's next update, so the clip length is read at the
            // end of the frame, once the new state is playing.
            yield return new WaitForEndOfFrame();
            yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);
            waitCoroutine = null;
            Complete(tempState);
        }

        /// <summary>
        /// Completes tempState only if it is still the current state; the lock is lifted first so
        /// the owner can move on from AnimatorStateComplete, then the state waiting for the lock
        /// is played, unless the owner has left the field.
        /// </summary>
        protected void Complete(int tempState)
        {
            if (tempState != curState)
                return;
            selfStateLock = false;
            int? next = waitingState;
            animatorController.AnimatorStateComplete();
            if (next != null && go.IsActive)
                SetAnim(next.Value);
        }

        /// <summary>
        /// A pooled character comes back unlocked.
        /// </summary>
        public override void OnPushGo()
        {
            selfStateLock = false;
        }
    }
}
