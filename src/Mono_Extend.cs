using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Delayed, waiting and repeated calls. Each one is a coroutine of the MonoBehaviour it is called
/// on, so StopAllCoroutines on that MonoBehaviour, or deactivating or destroying its object,
/// cancels it before the action runs.
/// </summary>
public static class Mono_Extend
{
    #region 延遲

    /// <summary>
    /// Runs action after delay seconds of game time (scaled by Time.timeScale).
    /// </summary>
    public static void DelayExecute(this MonoBehaviour mono, float delay, UnityAction action)
    {
        mono.StartCoroutine(DelayExecuteIE(delay, action));
    }

    private static IEnumerator DelayExecuteIE(float delay, UnityAction action)
    {
        yield return new WaitForSeconds(delay);
        action?.Invoke();
    }

    /// <summary>
    /// Runs action after delay seconds of real time, so it also runs while the game time is
    /// slowed or stopped.
    /// </summary>
    public static void DelayRealTimeExecute(this MonoBehaviour mono, float delay, UnityAction action)
    {
        mono.StartCoroutine(DelayRealTimeExecuteIE(delay, action));
    }

    private static IEnumerator DelayRealTimeExecuteIE(float delay, UnityAction action)
    {
        yield return new WaitForSecondsRealtime(delay);
        action?.Invoke();
    }

    /// <summary>
    /// Runs action at the end of the current frame, after the Updates, the animators and the
    /// LateUpdates.
    /// </summary>
    public static void FrameEndExecute(this MonoBehaviour mono, UnityAction action)
    {
        mono.StartCoroutine(FrameEndExecuteIE(action));
    }

    private static IEnumerator FrameEndExecuteIE(UnityAction action)
    {
        yield return new WaitForEndOfFrame();
        action?.Invoke();
    }

    /// <summary>
    /// Runs action at the next fixed step.
    /// </summary>
    public static void DelayFixedFrameExecute(this MonoBehaviour mono, UnityAction action)
    {
        mono.StartCoroutine(DelayFixedFrameExecuteIE(action));
    }

    private static IEnumerator DelayFixedFrameExecuteIE(UnityAction action)
    {
        yield return new WaitForFixedUpdate();
        action?.Invoke();
    }

    #endregion

    #region 等待

    /// <summary>
    /// Checks condition now and then once a frame; while it is false, update runs and the wait
    /// goes on, and once it is true, action runs once. A condition already true runs action at
    /// once.
    /// </summary>
    public static void WaitExecute(this MonoBehaviour mono, Func<bool> condition, UnityAction action = null, UnityAction update = null)
    {
        mono.StartCoroutine(WaitExecuteIE(condition, action, update, null));
    }

    /// <summary>
    /// As WaitExecute, but checked and updated at each fixed step.
    /// </summary>
    public static void WaitFixedExecute(this MonoBehaviour mono, Func<bool> condition, UnityAction action = null, UnityAction update = null)
    {
        mono.StartCoroutine(WaitExecuteIE(condition, action, update, new WaitForFixedUpdate()));
    }

    /// <summary>
    /// As WaitExecute, checked once a rendered frame, which goes on while the game time is
    /// stopped (the scene loading waits with it).
    /// </summary>
    public static void WaitRealExecute(this MonoBehaviour mono, Func<bool> condition, UnityAction action = null, UnityAction update = null)
    {
        mono.StartCoroutine(WaitExecuteIE(condition, action, update, null));
    }

    private static IEnumerator WaitExecuteIE(Func<bool> condition, UnityAction action, UnityAction update, YieldInstruction step)
    {
        while (!condition())
        {
            update?.Invoke();
            yield return step;
        }
        action?.Invoke();
    }

    /// <summary>
    /// Waits until condition is true and then runs action; if judge turns true first (it is
    /// checked before condition each frame), the wait ends and failAction runs instead.
    /// </summary>
    public static void WaitJudgeExecute(this MonoBehaviour mono, Func<bool> condition, Func<bool> judge, UnityAction action, UnityAction failAction)
    {
        mono.StartCoroutine(WaitJudgeExecuteIE(condition, judge, action, failAction));
    }

    private static IEnumerator WaitJudgeExecuteIE(Func<bool> condition, Func<bool> judge, UnityAction action, UnityAction failAction)
    {
        while (true)
        {
            if (judge())
            {
                failAction?.Invoke();
                yield break;
            }
            if (condition())
            {
                action?.Invoke();
                yield break;
            }
            yield return null;
        }
    }

    #endregion

    #region 循環

    /// <summary>
    /// Runs action every interval seconds of game time, the first time one interval after the
    /// call, until the MonoBehaviour stops its coroutines.
    /// </summary>
    public static void LoopDelayExecute(this MonoBehaviour mono, float interval, UnityAction action)
    {
        mono.StartCoroutine(LoopDelayExecuteIE(interval, action));
    }

    private static IEnumerator LoopDelayExecuteIE(float interval, UnityAction action)
    {
        while (true)
        {
            yield return new WaitForSeconds(interval);
            action?.Invoke();
        }
    }

    /// <summary>
    /// Runs action times times, interval seconds apart and the first one interval after the
    /// call, with the index 0 to times - 1.
    /// </summary>
    public static void LoopDelayExecute(this MonoBehaviour mono, float interval, int times, UnityAction<int> action)
    {
        mono.StartCoroutine(LoopDelayExecuteIE(interval, times, null, action, null));
    }

    /// <summary>
    /// As the counted loop, then complete runs once after the last call.
    /// </summary>
    public static void LoopDelayExecute(this MonoBehaviour mono, float interval, int times, UnityAction<int> action, UnityAction complete)
    {
        mono.StartCoroutine(LoopDelayExecuteIE(interval, times, null, action, complete));
    }

    /// <summary>
    /// As the counted loop, but it ends early when stop is true at a tick; that tick's action
    /// does not run.
    /// </summary>
    public static void LoopDelayExecute(this MonoBehaviour mono, float interval, int times, Func<bool> stop, UnityAction<int> action)
    {
        mono.StartCoroutine(LoopDelayExecuteIE(interval, times, stop, action, null));
    }

    /// <summary>
    /// As the counted loop with a stop check; complete runs once when the loop ends, by its count
    /// or by stop.
    /// </summary>
    public static void LoopDelayExecute(this MonoBehaviour mono, float interval, int times, Func<bool> stop, UnityAction<int> action, UnityAction complete)
    {
        mono.StartCoroutine(LoopDelayExecuteIE(interval, times, stop, action, complete));
    }

    private static IEnumerator LoopDelayExecuteIE(float interval, int times, Func<bool> stop, UnityAction<int> action, UnityAction complete)
    {
        for (int i = 0; i < times; i++)
        {
            yield return new WaitForSeconds(interval);
            if (stop != null && stop())
            {
                break;
            }
            action?.Invoke(i);
        }
        complete?.Invoke();
    }

    /// <summary>
    /// Runs action every interval seconds until stop is true at a tick.
    /// </summary>
    public static void LoopDelayExecute(this MonoBehaviour mono, float interval, Func<bool> stop, UnityAction action)
    {
        mono.StartCoroutine(LoopDelayExecuteIE(interval, stop, action, null));
    }

    /// <summary>
    /// Runs action every interval seconds until stop is true at a tick, then complete once.
    /// </summary>
    public static void LoopDelayExecute(this MonoBehaviour mono, float interval, Func<bool> stop, UnityAction action, UnityAction complete)
    {
        mono.StartCoroutine(LoopDelayExecuteIE(interval, stop, action, complete));
    }

    private static IEnumerator LoopDelayExecuteIE(float interval, Func<bool> stop, UnityAction action, UnityAction complete)
    {
        while (true)
        {
            yield return new WaitForSeconds(interval);
            if (stop())
            {
                break;
            }
            action?.Invoke();
        }
        complete?.Invoke();
    }

    #endregion

    #region 動畫

    /// <summary>
    /// Plays the state from its start on layer 0. With complete, it runs once the state's clip
    /// time has passed, counted from the end of this frame (when the animator has entered the
    /// state), on the coroutines of the first MonoBehaviour of the animator's object.
    /// </summary>
    public static void PlayAnim(this Animator animator, int stateHash, UnityAction complete = null)
    {
        animator.Play(stateHash, 0, 0);
        if (complete == null)
        {
            return;
        }
        MonoBehaviour mono = animator.GetComponent<MonoBehaviour>();
        mono.FrameEndExecute(() =>
        {
            mono.DelayExecute(animator.GetCurrentAnimatorStateInfo(0).length, complete);
        });
    }

    #endregion
}
