// Stand-in for UniRx.Async (UnityAsyncExtensions): awaiting a Unity AsyncOperation (such as
// UnityWebRequest.SendWebRequest()). The code after the await runs on the frame loop, at the first
// Engine.Updated after the operation is done.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UniRx.Async
{
    public static class UnityAsyncExtensions
    {
        public static AsyncOperationAwaiter GetAwaiter(this AsyncOperation asyncOperation) => new AsyncOperationAwaiter(asyncOperation);

        public readonly struct AsyncOperationAwaiter : ICriticalNotifyCompletion
        {
            readonly AsyncOperation asyncOperation;

            public AsyncOperationAwaiter(AsyncOperation asyncOperation)
            {
                this.asyncOperation = asyncOperation;
            }

            public bool IsCompleted => asyncOperation == null || asyncOperation.isDone;

            public void GetResult()
            {
            }

            public void OnCompleted(Action continuation)
            {
                if (asyncOperation == null) FrameLoop.Post(continuation);
                else asyncOperation.completed += _ => FrameLoop.Post(continuation);
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    /// <summary>Runs queued continuations after the scripts' Update calls (Engine.Updated).</summary>
    internal static class FrameLoop
    {
        static readonly object gate = new object();
        static List<Action> queue = new List<Action>();

        static FrameLoop()
        {
            Engine.Updated += Run;
            Engine.ResetDone += () =>
            {
                lock (gate) queue.Clear();
            };
        }

        /// <summary>Safe from any thread (a web request may finish off the frame loop).</summary>
        public static void Post(Action action)
        {
            lock (gate) queue.Add(action);
        }

        static void Run()
        {
            List<Action> now;
            lock (gate)
            {
                if (queue.Count == 0) return;
                now = queue;
                queue = new List<Action>();
            }
            foreach (Action a in now)
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
