/*
 * Keeps one multicast callback per event ID. AddEventListener combines new handlers into it and
 * skips one already present, RemoveEventListener takes handlers out and drops the ID once none
 * remain, and DispatchCoreEvent invokes them in registration order before disposing the event.
 * Dispose clears and nulls the pool, so the dispatcher must not be used afterwards.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件传递
/// 模仿C++的typedef void (CObject::*Handler)(CoreEvent *);做法
/// </summary>
public class CoreEventDispatcher : ICoreEventDispatcher
{
    /// <summary>
    /// 事件集合
    /// </summary>
    private Dictionary<int, Delegate> m_EventPool = new Dictionary<int, Delegate>();

    //add listener of event
    public void AddEventListener(int eventId, CoreEvent.EventCallback callback)
    {
        if (m_EventPool.ContainsKey(eventId))
        {
            CoreEvent.EventCallback tempCall = m_EventPool[eventId] as CoreEvent.EventCallback;
            Delegate[] delegateList = tempCall.GetInvocationList();
            for (int i = 0; i < delegateList.Length; i++)
            {
                // A duplicate is the same target object with the same method, so registering a
                // handler twice still calls it once per dispatch.
                if (delegateList[i].Target == callback.Target && delegateList[i].Method.Equals(callback.Method))
                {
                    Log.w("CoreEventDispatcher", "already has listener {0}/{1}", eventId, callback);
                    return;
                }
            }

            // Combining delegates yields a new delegate, so the result has to be stored back into
            // the pool.
            tempCall += callback;
            m_EventPool[eventId] = tempCall;
        }
        else
        {
            m_EventPool.Add(eventId, callback);
        }
    }

    /// <summary>
    /// 移除监听
    /// </summary>
    /// <param name="eventId">事件ID</param>
    /// <param name="callback">回调函数</param>
    public void RemoveEventListener(int eventId, CoreEvent.EventCallback callback)
    {
        if (m_EventPool.ContainsKey(eventId))
        {
            CoreEvent.EventCallback tempCall = m_EventPool[eventId] as CoreEvent.EventCallback;
            tempCall -= callback;
            m_EventPool[eventId] = tempCall;

            // Removing the last handler leaves null, and dropping the entry keeps ContainsKey
            // false for events without listeners.
            if (tempCall == null)
            {
                m_EventPool.Remove(eventId);
            }
        }
    }

    /// <summary>
    /// 事件派发,由核心事件派发对象统一派发
    /// </summary>
    /// <param name="evt">事件对象</param>
    public void DispatchCoreEvent(CoreEvent evt)
    {
        if (m_EventPool.ContainsKey(evt.EventType))
        {
            CoreEvent.EventCallback tempCall = m_EventPool[evt.EventType] as CoreEvent.EventCallback;
            if (tempCall != null)
            {
                tempCall(evt);
            }

            // Disposal happens after all handlers have run, and only for event types that have an
            // entry here.
            evt.Dispose();
        }
    }

    public void Dispose()
    {
        if (m_EventPool == null)
        {
            return;
        }
        m_EventPool.Clear();
        m_EventPool = null;
    }
}
