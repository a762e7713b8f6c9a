// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent with runtime
// listeners (a clone on Instantiate starts with none, as only persistent listeners are copied).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] internal List<Delegate> listeners = new List<Delegate>();

        internal void Add(Delegate d)
        {
            (listeners ??= new List<Delegate>()).Add(d);
        }

        internal void Remove(Delegate d)
        {
            if (listeners == null) return;
            // Only the last matching listener is taken out here, while Unity removes every runtime
            // listener with the same target and method.
            int i = listeners.LastIndexOf(d);
            if (i >= 0) listeners.RemoveAt(i);
        }

        internal Delegate[] Snapshot() => listeners == null ? new Delegate[0] : listeners.ToArray();

        public void RemoveAllListeners() => listeners?.Clear();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);

        public void Invoke()
        {
            // Calls every listener, even one whose target is a destroyed Object; Unity skips such
            // listeners. The generic Invoke methods below do the same.
            foreach (Delegate d in Snapshot()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0, T1>)d)(arg0, arg1);
        }
    }
}
