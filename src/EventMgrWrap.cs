/*
 * Exposes EventMgr to Lua: Register builds a table of static callbacks plus an Instance field and
 * hands them to LuaScriptMgr.RegisterLib under the name "EventMgr". Each callback reads its
 * arguments from the Lua stack, with slot 1 holding the EventMgr for instance methods. It then
 * calls the matching EventMgr member and returns how many values it pushed back. AddListener also
 * wraps a Lua function as a LuaCoreEventCallback so that dispatched events can call back into Lua.
 */
using LuaInterface;

public class EventMgrWrap
{
    public static void Register(System.IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Dispose", Dispose),
            new LuaMethod("AddListener", AddListener),
            new LuaMethod("RemoveListener", RemoveListener),
            new LuaMethod("RemoveAllListenerByType", RemoveAllListenerByType),
            new LuaMethod("DispatchEvent", DispatchEvent),
            new LuaMethod("New", _CreateEventMgr),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "EventMgr", typeof(EventMgr), regs, fields, typeof(object));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateEventMgr(System.IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only a call with no arguments builds an object; EventMgr:New() passes the table itself
        // as argument 1, so count becomes 1 and the call ends in luaL_error.
        if (count == 0)
        {
            EventMgr obj = new EventMgr();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: EventMgr.New");
        return 0;
    }

    static System.Type classType = typeof(EventMgr);

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Instance(System.IntPtr L)
    {
        LuaScriptMgr.PushObject(L, EventMgr.Instance);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Dispose(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        EventMgr obj = (EventMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "EventMgr");
        obj.Dispose();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int AddListener(System.IntPtr L)
    {
        // Four slots are required: the EventMgr, a number, a Lua table and the callback.
        LuaScriptMgr.CheckArgsCount(L, 4);
        EventMgr obj = (EventMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "EventMgr");
        // The cast truncates the Lua number toward zero, so 3.9 becomes 3.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
        LuaCoreEventCallback arg2 = null;
        LuaTypes funcType = LuaDLL.lua_type(L, 4);

        // Anything other than a Lua function in slot 4 must already be a LuaCoreEventCallback
        // object; a Lua function is wrapped in a new delegate instead.
        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg2 = (LuaCoreEventCallback)LuaScriptMgr.GetNetObject(L, 4, typeof(LuaCoreEventCallback));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
            arg2 = (LuaTable param0, CoreEvent param1) =>
            {
                // Each invocation pushes the table and the CoreEvent as two arguments and runs
                // func as a protected call, bracketed by BeginPCall and EndPCall around the saved
                // stack top.
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.PushObject(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }
        int o = obj.AddListener(arg0, arg1, arg2);
        // The int returned by EventMgr.AddListener is the one value handed back to Lua.
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RemoveListener(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        EventMgr obj = (EventMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "EventMgr");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.RemoveListener(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RemoveAllListenerByType(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        EventMgr obj = (EventMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "EventMgr");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.RemoveAllListenerByType(arg0);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DispatchEvent(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        EventMgr obj = (EventMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "EventMgr");
        CoreEvent arg0 = (CoreEvent)LuaScriptMgr.GetNetObject(L, 2, typeof(CoreEvent));
        obj.DispatchEvent(arg0);
        return 0;
    }

}
