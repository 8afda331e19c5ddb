/*
 * Exposes KeywordsMgr to Lua as KeywordsMgr: a read-only Instance field, the static lookups T and
 * ActivityBgT, and the instance methods Dispose and GetActivityBgWords. New only raises an error,
 * so Lua reaches an object through Instance. It then calls the instance methods with colon syntax,
 * which puts that object in slot 1 where GetNetObjectSelf expects it. Each callback returns the
 * number of values it pushed.
 */
using LuaInterface;
using System;

public class KeywordsMgrWrap
{
    static Type classType = typeof(KeywordsMgr);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("T", T),
            new LuaMethod("ActivityBgT", ActivityBgT),
            new LuaMethod("Dispose", Dispose),
            new LuaMethod("GetActivityBgWords", GetActivityBgWords),
            new LuaMethod("New", _CreateKeywordsMgr),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Instance has no setter, so Lua cannot replace it.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
        };

        LuaScriptMgr.RegisterLib(L, "KeywordsMgr", typeof(KeywordsMgr), regs, fields, typeof(object));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateKeywordsMgr(IntPtr L)
    {
        return LuaDLL.luaL_error(L, "KeywordsMgr class does not have a constructor function");
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        LuaScriptMgr.PushObject(L, KeywordsMgr.Instance);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int T(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            string o = KeywordsMgr.T(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 2)
        {
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            string arg1 = LuaScriptMgr.GetLuaString(L, 2);
            string o = KeywordsMgr.T(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        return LuaDLL.luaL_error(L, "invalid arguments to method: KeywordsMgr.T");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ActivityBgT(IntPtr L)
    {
        // Static call, so exactly one argument is expected and no self is read from the stack.
        LuaScriptMgr.CheckArgsCount(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 1);
        string o = KeywordsMgr.ActivityBgT(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Dispose(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        KeywordsMgr obj = (KeywordsMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "KeywordsMgr");
        obj.Dispose();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetActivityBgWords(IntPtr L)
    {
        // Two slots are required: the manager as self in slot 1 and the string argument in slot 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        KeywordsMgr obj = (KeywordsMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "KeywordsMgr");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        string o = obj.GetActivityBgWords(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
