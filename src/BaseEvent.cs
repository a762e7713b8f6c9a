/*
 * Keeps all listeners in one dictionary by event name. AddListener makes the holder for a name on
 * first use and appends to it. RemoveListener and EventTrigger look the name up and cast the
 * stored IEventInfo to the holder type their own generic arguments imply. The holder type is fixed
 * once per name, so every later call must use the same argument types. The derived class passes
 * itself as T.
 */
using System.Collections.Generic;
using other;
using UnityEngine.Events;

/// <summary>
/// Listeners by event name, with no argument or one to three typed arguments. Each name holds
/// one EventInfo, made by the first AddListener for it. A listener added with once runs at the
/// next trigger only. Triggering or removing under a name no one listens to does nothing; using
/// a name with other argument types than it was first added with throws InvalidCastException.
/// </summary>
public class BaseEvent<T> : Class_Singleton<T> where T : BaseEvent<T>, new()
{
    /// <summary>
    /// A null name makes each Dictionary call throw ArgumentNullException; an empty name is an
    /// ordinary key.
    /// </summary>
    protected readonly Dictionary<string, IEventInfo> eventDic = new Dictionary<string, IEventInfo>();

    public void AddListener(string name, UnityAction action, bool once = false)
    {
        // Later calls for the same name skip creation, so all listeners of a name land in the one
        // holder.
        if (!eventDic.TryGetValue(name, out IEventInfo info))
        {
            info = new EventInfo();
            eventDic.Add(name, info);
        }
        ((EventInfo)info).AddEvent(action, once);
    }

    /// <summary>
    /// Example: AddListener&lt;int&gt;("hit", f) stores an EventInfo&lt;int&gt;; a later
    /// AddListener&lt;float&gt;("hit", g) finds that holder and its cast fails.
    /// </summary>
    public void AddListener<T0>(string name, UnityAction<T0> action, bool once = false)
    {
        if (!eventDic.TryGetValue(name, out IEventInfo info))
        {
            info = new EventInfo<T0>();
            eventDic.Add(name, info);
        }
        ((EventInfo<T0>)info).AddEvent(action, once);
    }

    public void AddListener<T0, T1>(string name, UnityAction<T0, T1> action, bool once = false)
    {
        if (!eventDic.TryGetValue(name, out IEventInfo info))
        {
            info = new EventInfo<T0, T1>();
            eventDic.Add(name, info);
        }
        ((EventInfo<T0, T1>)info).AddEvent(action, once);
    }

    public void AddListener<T0, T1, T2>(string name, UnityAction<T0, T1, T2> action, bool once = false)
    {
        if (!eventDic.TryGetValue(name, out IEventInfo info))
        {
            info = new EventInfo<T0, T1, T2>();
            eventDic.Add(name, info);
        }
        ((EventInfo<T0, T1, T2>)info).AddEvent(action, once);
    }

    /// <summary>
    /// No method ever removes an entry, so a name keeps its argument types after its last listener
    /// is gone.
    /// </summary>
    public void RemoveListener(string name, UnityAction action)
    {
        if (eventDic.TryGetValue(name, out IEventInfo info))
        {
            ((EventInfo)info).RemoveEvent(action);
        }
    }

    public void RemoveListener<T0>(string name, UnityAction<T0> action)
    {
        if (eventDic.TryGetValue(name, out IEventInfo info))
        {
            ((EventInfo<T0>)info).RemoveEvent(action);
        }
    }

    public void RemoveListener<T0, T1>(string name, UnityAction<T0, T1> action)
    {
        if (eventDic.TryGetValue(name, out IEventInfo info))
        {
            ((EventInfo<T0, T1>)info).RemoveEvent(action);
        }
    }

    public void RemoveListener<T0, T1, T2>(string name, UnityAction<T0, T1, T2> action)
    {
        if (eventDic.TryGetValue(name, out IEventInfo info))
        {
            ((EventInfo<T0, T1, T2>)info).RemoveEvent(action);
        }
    }

    /// <summary>
    /// This form casts to the plain EventInfo, so a name registered with arguments throws here
    /// instead of calling those listeners.
    /// </summary>
    public void EventTrigger(string name)
    {
        if (eventDic.TryGetValue(name, out IEventInfo info))
        {
            ((EventInfo)info).Invoke();
        }
    }

    /// <summary>
    /// T0 comes from the call, not from the value's runtime type: EventTrigger("hit", 5) infers
    /// int, so a name added with UnityAction&lt;object&gt; must be triggered as
    /// EventTrigger&lt;object&gt;.
    /// </summary>
    public void EventTrigger<T0>(string name, T0 info0)
    {
        if (eventDic.TryGetValue(name, out IEventInfo info))
        {
            ((EventInfo<T0>)info).Invoke(info0);
        }
    }

    public void EventTrigger<T0, T1>(string name, T0 info0, T1 info1)
    {
        if (eventDic.TryGetValue(name, out IEventInfo info))
        {
            ((EventInfo<T0, T1>)info).Invoke(info0, info1);
        }
    }

    public void EventTrigger<T0, T1, T2>(string name, T0 info0, T1 info1, T2 info2)
    {
        if (eventDic.TryGetValue(name, out IEventInfo info))
        {
            ((EventInfo<T0, T1, T2>)info).Invoke(info0, info1, info2);
        }
    }
}
