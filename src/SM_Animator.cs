using System.Collections;
using System.Collections.Generic;
using game.Other;
using UnityEngine;

/// <summary>
/// 动画状态机
/// Plays int states on the Animator of its MonoBehaviour, whose owner is told through
/// IAnimatorController when a state starts (AnimatorStateEnter) and when its clip has played
/// through (AnimatorStateComplete). A lock state refuses every change until its clip is done.
/// </summary>
public abstract class SM_Animator
{
    protected MonoBehaviour mono;

    /// <summary>
    /// The Animator on the owner's own object, where its clip events arrive too.
    /// </summary>
    protected Animator animator;

    protected IAnimatorController AnimatorController;

    /// <summary>
    /// The state last played; subclasses seed it in StateDic without playing anything.
    /// </summary>
    protected int curState;

    /// <summary>
    /// 锁定切换动画状态的状态
    /// </summary>
    private List<int> lockStateList = new List<int>();

    /// <summary>
    /// Set when a lock state is played, cleared when that state completes.
    /// </summary>
    private bool selfStateLock;

    private Coroutine waitCoroutine;

    protected SM_Animator(MonoBehaviour mono)
    {
        this.mono = mono;
        AnimatorController = (IAnimatorController)mono;
        animator = mono.GetComponent<Animator>();
        StateDic();
    }

    /// <summary>
    /// 构建动画hash值字典, and seed curState and the lock states.
    /// </summary>
    protected virtual void StateDic()
    {
    }

    /// <summary>
    /// Plays the animator state for the int state.
    /// </summary>
    protected abstract void ChangeAnimState(int state);

    /// <summary>
    /// The same state is never replayed, and nothing may leave a lock state before its clip
    /// is done.
    /// </summary>
    protected virtual void SetAnim(int state)
    {
        if (state == curState || selfStateLock)
            return;
        ChangeAnimState(state);
        curState = state;
        selfStateLock = lockStateList.Contains(state);
        WaitStateComplete();
    }

    protected void AddLockState(int state)
    {
        lockStateList.Add(state);
    }

    /// <summary>
    /// Tells the owner the state has started, and waits for its clip before completing it. A
    /// wait still running for an earlier state is dropped, so only the newest state completes.
    /// </summary>
    protected virtual void WaitStateComplete()
    {
        if (waitCoroutine != null)
            mono.StopCoroutine(waitCoroutine);
        // Started before the owner hears of the state, so a SetAnim from its
        // AnimatorStateEnter replaces this wait with its own.
        waitCoroutine = mono.StartCoroutine(WaitClipComplete(curState));
        AnimatorController.AnimatorStateEnter();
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
    /// the owner can move on from AnimatorStateComplete.
    /// </summary>
    protected void Complete(int tempState)
    {
        if (tempState != curState)
            return;
        selfStateLock = false;
        AnimatorController.AnimatorStateComplete();
    }
}
