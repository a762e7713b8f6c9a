/*
 * Stores listeners for events that carry zero to three arguments, with one class per argument
 * count and all of them typed as IEventInfo. Each class keeps a persistent multicast delegate and
 * a once-only one, and the once flag in AddEvent picks between them. Invoke runs the persistent
 * listeners, then the once-only listeners, then drops the once-only list, so those fire at most
 * one time.
 */
using UnityEngine;
using UnityEngine.Events;

public class EventInfo : IEventInfo
{
    private UnityAction actions;

    public void AddEvent(UnityAction action, bool once)
    {
        // Delegate combination keeps duplicates, so adding the same handler twice makes it run
        // twice per Invoke.
        if (once)
        {
            this.onceActions += action;
        }
        else
        {
            this.actions += action;
        }
    }

    public void RemoveEvent(UnityAction action)
    {
        // Removing from both lists means callers need not remember how a handler was added, and
        // subtracting a handler that is absent leaves the delegate unchanged.
        onceActions -= action;
        actions -= action;
    }

    private UnityAction onceActions;

    public void Invoke()
    {
        actions?.Invoke();
        onceActions?.Invoke();
        // Cleared after the call, so a handler added with once is gone before the next Invoke.
        onceActions = null;
    }
}

public class EventInfo<T> : IEventInfo
{
    private UnityAction<T> actions;

    public void AddEvent(UnityAction<T> action, bool once)
    {
        if (once)
        {
            this.onceActions += action;
        }
        else
        {
            this.actions += action;
        }
    }

    public void RemoveEvent(UnityAction<T> action)
    {
        onceActions -= action;
        actions -= action;
    }

    private UnityAction<T> onceActions;

    public void Invoke(T info)
    {
        // Same order as the non-generic version: persistent listeners run first, then once-only
        // ones, which are then cleared.
        actions?.Invoke(info);
        onceActions?.Invoke(info);
        onceActions = null;
    }
}

public class EventInfo<T0, T1> : IEventInfo
{
    private UnityAction<T0, T1> actions;

    public void AddEvent(UnityAction<T0, T1> action, bool once)
    {
        if (once)
        {
            this.onceActions += action;
        }
        else
        {
            this.actions += action;
        }
    }

    public void RemoveEvent(UnityAction<T0, T1> action)
    {
        onceActions -= action;
        actions -= action;
    }


    private UnityAction<T0, T1> onceActions;

    public void Invoke(T0 info0, T1 info1)
    {
        actions?.Invoke(info0, info1);
        onceActions?.Invoke(info0, info1);
        onceActions = null;
    }
}

public class EventInfo<T0, T1, T2> : IEventInfo
{
    private UnityAction<T0, T1, T2> actions;

    public void AddEvent(UnityAction<T0, T1, T2> action, bool once)
    {
        if (once)
        {
            this.onceActions += action;
        }
        else
        {
            this.actions += action;
        }
    }

    public void RemoveEvent(UnityAction<T0, T1, T2> action)
    {
        onceActions -= action;
        actions -= action;
    }


    private UnityAction<T0, T1, T2> onceActions;

    public void Invoke(T0 info0, T1 info1, T2 info2)
    {
        actions?.Invoke(info0, info1, info2);
        onceActions?.Invoke(info0, info1, info2);
        onceActions = null;
    }
}
