/*
 * Keeps one multicast delegate per EventsType in a static dictionary. AddListener combines a
 * callback into it, RemoveListener takes one out and drops the entry once it is empty, and
 * Broadcast invokes it with one argument. The first listener fixes the argument type for that
 * event. Adding or broadcasting with another type throws ArgumentException.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 全局事件中心: listeners keyed by EventsType; each type carries one argument type
/// </summary>
public static class EventCenter
{
    private static Dictionary<EventsType, Delegate> m_EventDic = new Dictionary<EventsType, Delegate>();

    public static void AddListener<T>(EventsType eventType, Action<T> callBack)
    {
        Delegate current;
        m_EventDic.TryGetValue(eventType, out current);
        // current is null when the event has no listener, so any argument type may come first.
        if (current != null && !(current is Action<T>))
        {
            throw new ArgumentException(eventType + " 的参数类型为 " + current.GetType() + ", 不能添加 " + typeof(Action<T>));
        }
        // Delegate.Combine with a null first argument returns callBack itself. Adding the same
        // callback twice makes it run twice.
        m_EventDic[eventType] = Delegate.Combine(current, callBack);
    }

    public static void RemoveListener<T>(EventsType eventType, Action<T> callBack)
    {
        Delegate current;
        if (m_EventDic.TryGetValue(eventType, out current))
        {
            // Removes the last added occurrence of callBack. A callback that was never added
            // leaves the delegate unchanged.
            current = Delegate.Remove(current, callBack);
            if (current == null)
            {
                // Dropping the emptied entry lets a later AddListener pick a different argument
                // type for this event.
                m_EventDic.Remove(eventType);
            }
            else
            {
                m_EventDic[eventType] = current;
            }
        }
    }

    public static void Broadcast<T>(EventsType eventType, T arg)
    {
        Delegate current;
        // Broadcasting an event with no listener does nothing.
        if (m_EventDic.TryGetValue(eventType, out current))
        {
            Action<T> callBack = current as Action<T>;
            if (callBack == null)
            {
                throw new ArgumentException(eventType + " 的参数类型为 " + current.GetType() + ", 不能广播 " + typeof(T));
            }
            // Listeners run in the order they were added. An exception in one of them stops the
            // rest and reaches the caller.
            callBack(arg);
        }
    }
}
