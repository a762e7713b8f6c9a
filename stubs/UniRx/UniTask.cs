// Stand-in for UniRx.Async (UniTask): an awaitable task that async methods can return
// (async UniTask), and UniTask.WhenAll. Completion is real: awaiting finishes when the work does.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniRx.Async.CompilerServices;

namespace UniRx.Async
{
    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        // null: already completed successfully (default(UniTask) is a finished task).
        readonly UniTaskPromise promise;

        internal UniTask(UniTaskPromise promise)
        {
            this.promise = promise;
        }

        public Awaiter GetAwaiter() => new Awaiter(promise);

        /// <summary>Completes when every task has completed; faults with the first fault seen.</summary>
        public static UniTask WhenAll(IEnumerable<UniTask> tasks)
        {
            var pending = new List<UniTaskPromise>();
            foreach (UniTask task in tasks)
                if (task.promise != null && !task.promise.IsSucceeded) pending.Add(task.promise);
            if (pending.Count == 0) return new UniTask(null);
            var all = new UniTaskPromise();
            int remaining = pending.Count;
            Exception firstFault = null;
            foreach (UniTaskPromise p in pending)
            {
                UniTaskPromise each = p;
                each.OnCompleted(() =>
                {
                    if (each.Fault != null && firstFault == null) firstFault = each.Fault;
                    if (--remaining > 0) return;
                    if (firstFault != null) all.SetException(firstFault);
                    else all.SetResult();
                });
            }
            return new UniTask(all);
        }

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            readonly UniTaskPromise promise;

            internal Awaiter(UniTaskPromise promise)
            {
                this.promise = promise;
            }

            public bool IsCompleted => promise == null || promise.IsCompleted;

            public void GetResult() => promise?.GetResult();

            public void OnCompleted(Action continuation)
            {
                if (promise == null) continuation();
                else promise.OnCompleted(continuation);
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    /// <summary>The state behind a pending UniTask: its outcome and who waits for it.</summary>
    internal sealed class UniTaskPromise
    {
        List<Action> continuations = new List<Action>();
        System.Runtime.ExceptionServices.ExceptionDispatchInfo fault;

        public bool IsCompleted { get; private set; }
        public bool IsSucceeded => IsCompleted && fault == null;
        public Exception Fault => fault?.SourceException;

        public void SetResult() => Finish(null);

        public void SetException(Exception e) => Finish(System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e));

        void Finish(System.Runtime.ExceptionServices.ExceptionDispatchInfo error)
        {
            if (IsCompleted) return;
            fault = error;
            IsCompleted = true;
            List<Action> waiting = continuations;
            continuations = null;
            foreach (Action a in waiting) a();
        }

        public void OnCompleted(Action continuation)
        {
            if (IsCompleted) continuation();
            else continuations.Add(continuation);
        }

        public void GetResult()
        {
            if (!IsCompleted) throw new InvalidOperationException("The UniTask has not completed yet.");
            fault?.Throw();
        }
    }
}

namespace UniRx.Async.CompilerServices
{
    /// <summary>What the compiler uses to build the UniTask of an async UniTask method.</summary>
    public struct AsyncUniTaskMethodBuilder
    {
        UniTaskPromise promise;
        Action moveNext;
        bool finishedSynchronously;

        public static AsyncUniTaskMethodBuilder Create() => default;

        public UniTask Task
        {
            get
            {
                if (promise == null && finishedSynchronously) return default;
                if (promise == null) promise = new UniTaskPromise();
                return new UniTask(promise);
            }
        }

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
        {
            stateMachine.MoveNext();
        }

        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
            moveNext = stateMachine.MoveNext;
        }

        public void SetResult()
        {
            if (promise == null) finishedSynchronously = true;
            else promise.SetResult();
        }

        public void SetException(Exception exception)
        {
            if (promise == null) promise = new UniTaskPromise();
            promise.SetException(exception);
        }

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            awaiter.OnCompleted(Continuation(ref stateMachine));
        }

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
        {
            awaiter.UnsafeOnCompleted(Continuation(ref stateMachine));
        }

        Action Continuation<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
        {
            // The promise exists before the state machine is boxed, so the caller's Task and the
            // boxed copy share it.
            if (promise == null) promise = new UniTaskPromise();
            if (moveNext == null)
            {
                IAsyncStateMachine boxed = stateMachine;
                boxed.SetStateMachine(boxed);
                moveNext = boxed.MoveNext;
            }
            return moveNext;
        }
    }
}
