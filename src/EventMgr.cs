/*
 * Routes integer-typed events to two kinds of listeners. C# callbacks are combined into one
 * multicast delegate per event type. Lua callbacks are stored as a (self table, callback) pair
 * under a running integer ref, with a list of refs kept for each type. DispatchEvent calls the C#
 * delegate first, then the Lua callbacks in registration order over a copy of the ref list.
 * Failures are logged rather than thrown. The manager is a lazily created singleton that Dispose
 * tears down.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class EventMgr
{
  
    private static EventMgr m_Instance;
    #region 私有字段

    /// <summary>
    /// One multicast C# delegate per event type, built from the AddEventListener calls for that
    /// type.
    /// </summary>
    private Dictionary<int, Delegate> _delegates = new Dictionary<int, Delegate>();

   /// <summary>
   /// Maps each event type to the refs of its Lua listeners, in registration order.
   /// </summary>
   private Dictionary<int, List<int>> mLuaDelegateRefs = new Dictionary<int, List<int>>();
   /// <summary>
   /// Maps each ref to the Lua self table and callback passed to AddListener.
   /// </summary>
   private Dictionary<int, KeyValuePair<LuaTable, Delegate>> mLuaDelegates = new Dictionary<int, KeyValuePair<LuaTable, Delegate>>();
   /// <summary>
   /// Static running counter for Lua listener refs; the first ref handed out is 1, and refs aren't
   /// reused.
   /// </summary>
   private static int sDelegateRef;
   #endregion
   

    public static EventMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new EventMgr();
            }
            

            return m_Instance;
        }
    }

  

    /// <summary>
    /// Clears both registries, disposes each stored Lua self table and drops the singleton, so the
    /// next Instance read builds a fresh manager. It returns early when no instance exists.
    /// </summary>
    public void Dispose()
    {
        if (m_Instance == null)
            return;
        this._delegates.Clear();
        this._delegates = null;

        this.mLuaDelegateRefs.Clear();
        this.mLuaDelegateRefs = null;
        foreach (var e in this.mLuaDelegates)
        {
            e.Value.Key.Dispose();
        }
        this.mLuaDelegates.Clear();
        this.mLuaDelegates = null;
        m_Instance = null;
    }

    

    [NoToLua]
    public void AddEventListener(int type, CoreEvent.EventCallback listener)
    {

        addEventListenerDLL(type,listener);


        return;
    }

    /// <summary>
    /// Gives each Lua listener a new ref and returns it as the handle for RemoveListener. For
    /// example, two listeners added for type 5 get refs 1 and 2, and type 5 maps to [1, 2]. Adding
    /// the same table and callback again registers a second copy.
    /// </summary>
    public int AddListener(int type, LuaTable self, LuaCoreEventCallback listener)
   {
       sDelegateRef++;
       List<int> refs = null;
       if (this.mLuaDelegateRefs.TryGetValue(type, out refs))
       {
           refs.Add(sDelegateRef);
       }
       else
       {
           refs = new List<int>();
           refs.Add(sDelegateRef);
           this.mLuaDelegateRefs.Add(type, refs);
       }
       this.mLuaDelegates.Add(sDelegateRef, new KeyValuePair<LuaTable, Delegate>(self, listener));
       return sDelegateRef;
   }

   /// <summary>
   /// Both the type and the ref must match the registration: with a type that has no Lua listeners,
   /// nothing is removed. The type entry is dropped once its last ref goes.
   /// </summary>
   public void RemoveListener(int type, int listenerRef)
   {
       List<int> refs = null;
       if (this.mLuaDelegateRefs.TryGetValue(type, out refs))
       {
           for (int i = 0; i < refs.Count; i++)
           {
               if (refs[i] == listenerRef)
               {
                   refs.RemoveAt(i);
                   break;
               }
           }
           if (refs.Count == 0)
           {
               this.mLuaDelegateRefs.Remove(type);
           }
           this.mLuaDelegates.Remove(listenerRef);
       }
   }

   /// <summary>
   /// Walks the ref list from the end, so RemoveAt doesn't shift entries not yet visited. It drops
   /// each callback and then the type entry.
   /// </summary>
   public void RemoveAllListenerByType(int type)
   {
       List<int> refs = null;
       if (this.mLuaDelegateRefs.TryGetValue(type, out refs))
       {
           for (int i = refs.Count - 1; i >= 0; i--)
           {
               this.mLuaDelegates.Remove(refs[i]);
               refs.RemoveAt(i);
           }
           if (refs.Count == 0)
           {
               this.mLuaDelegateRefs.Remove(type);
           }
       }
   }

    


    /// <summary>
    /// A second listener for a type is combined into the existing delegate, so listeners run in the
    /// order they were added; adding the same listener twice makes it run twice.
    /// </summary>
    void addEventListenerDLL(int type, CoreEvent.EventCallback listener)
    {
        Delegate d;
        if (_delegates.TryGetValue(type, out d))
        {
            _delegates[type] = Delegate.Combine(d, listener);
        }
        else
        {
            _delegates[type] = listener;
        }
    }

    [NoToLua]
    public void RemoveEventListener(int type, CoreEvent.EventCallback listener)
    {
        removeEventListenerDLL(type, listener);
    }

   
    /// <summary>
    /// Delegate.Remove takes out the last matching occurrence and returns null once nothing is
    /// left; the type key is then dropped so dispatch finds no entry.
    /// </summary>
    void removeEventListenerDLL(int type, CoreEvent.EventCallback listener)
    {
        Delegate d;
        if (_delegates.TryGetValue(type, out d))
        {
            Delegate currentDel = Delegate.Remove(d, listener);

            if (currentDel == null)
            {
                _delegates.Remove(type);
            }
            else
            {
                _delegates[type] = currentDel;
            }
        }
    }

    public void DispatchEvent<T>(T e) where T : CoreEvent
    {
        DispatchEvent((CoreEvent)e);
    }

    /// <summary>
    /// Any exception raised while dispatching, including one from a listener or from a null event,
    /// is logged instead of reaching the caller.
    /// </summary>
    public void DispatchEvent(CoreEvent e)
    {
        try
        {
            dispatchEventDLL(e);
        }
        catch (Exception err)
        {
            Log.E("{0}:{1}", err.Message, err.StackTrace);
        }
    }


    /// <summary>
    /// C# listeners run before Lua ones. An exception from any listener ends this call, so the
    /// listeners after it, Lua ones included, don't run for that event.
    /// </summary>
    void dispatchEventDLL(CoreEvent e)
    {
        if (e == null)
        {
            throw new ArgumentNullException("e");
        }
        Delegate d;
        if (_delegates.TryGetValue(e.EventType, out d))
        {
            // Avoid TryCast - which throws an exception.
            var callback = d as CoreEvent.EventCallback;
            if (callback != null)
            {
                callback(e);
            }
        }

        List<int> refs = null;
        if (this.mLuaDelegateRefs.TryGetValue(e.EventType, out refs))
        {
            LuaCoreEventCallback func = null;
            // Iterates over a copy, so a Lua callback that adds or removes listeners for this type
            // doesn't change the loop. Refs removed in the meantime are skipped by the lookup
            // below.
            refs = new List<int>(refs);
            for (int i = 0; i < refs.Count; i++)
            {
                KeyValuePair<LuaTable, Delegate> v;
                if (!mLuaDelegates.TryGetValue(refs[i], out v))
                    continue;
                func = v.Value as LuaCoreEventCallback;
                if (func != null)
                {
                    func(v.Key, e);
                }

            }
        }
    }

  
}
