// Stand-in for Unity's coroutine types (UnityEngine.CoreModule): YieldInstruction, Coroutine,
// WaitForSeconds and the other waits, CustomYieldInstruction, AsyncOperation; CoroutineRunner is
// the stand-in's own stepper that Engine resumes in each phase of the frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly CoroutineRunner runner;

        internal Coroutine(CoroutineRunner runner)
        {
            this.runner = runner;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float waitUntil = -1;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (waitUntil < 0) waitUntil = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup < waitUntil;
                if (!wait) waitUntil = -1;
                return wait;
            }
        }

        public override void Reset() => waitUntil = -1;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        public float progress { get; private set; }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone) value(this);
                else completedHandlers += value;
            }
            remove => completedHandlers -= value;
        }

        Action<AsyncOperation> completedHandlers;

        internal void Complete()
        {
            // In this stub, progress stays 0 until Complete and then jumps straight to 1. Unity's
            // AsyncOperation reports partial progress while loading and also has
            // allowSceneActivation and priority, which this stub lacks.
            progress = 1f;
            isDone = true;
            completedHandlers?.Invoke(this);
        }
    }

    internal class CoroutineRunner
    {
        public enum Phase
        {
            Update,
            Fixed,
            EndOfFrame
        }

        public readonly MonoBehaviour owner;
        public Coroutine handle;
        public bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        int notBeforeFrame;
        float resumeAt;

        public CoroutineRunner(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            stack.Push(root);
        }

        public void Kill()
        {
            done = true;
            stack.Clear();
        }

        public bool ReadyIn(Phase phase)
        {
            switch (waitingOn)
            {
                case WaitForFixedUpdate _:
                    return phase == Phase.Fixed;
                case WaitForEndOfFrame _:
                    return phase == Phase.EndOfFrame;
            }
            if (phase != Phase.Update || Time.frameCount < notBeforeFrame) return false;
            switch (waitingOn)
            {
                case WaitForSeconds _:
                    return Time.time >= resumeAt;
                case CustomYieldInstruction c:
                    return !c.keepWaiting;
                case Coroutine c:
                    return c.runner == null || c.runner.done;
                case AsyncOperation op:
                    return op.isDone;
                default:
                    return true;
            }
        }

        public void Step()
        {
            while (!done)
            {
                if (stack.Count == 0)
                {
                    done = true;
                    return;
                }
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Kill();
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = y;
                notBeforeFrame = Time.frameCount + 1;
                if (y is WaitForSeconds ws) resumeAt = Time.time + ws.seconds;
                return;
            }
        }
    }
}
