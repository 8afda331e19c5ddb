/*
 * Exposes KeyValuePair<string, object> to Lua as KeyValuePair_string_object. The key is read from
 * and pushed to Lua as a plain string, while the value goes through the untyped object helpers.
 * Register passes the method and read-only field tables to LuaScriptMgr.RegisterLib. Each callback
 * takes its input from stack slot 1 onward and returns how many values it pushed.
 */
using LuaInterface;
using System.Collections.Generic;
using System;

public class KeyValuePair_string_objectWrap
{
    /// <summary>
    /// Type value pushed back by GetClassType.
    /// </summary>
    static Type classType = typeof(KeyValuePair<string, object>);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("ToString", ToString),
            new LuaMethod("New", _CreateKeyValuePair_string_object),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__tostring", Lua_ToString),
        };

        // Setters are null, so Lua can read but not assign Key and Value.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Key", get_Key, null),
            new LuaField("Value", get_Value, null),
        };

        LuaScriptMgr.RegisterLib(L, "KeyValuePair_string_object", typeof(KeyValuePair<string, object>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateKeyValuePair_string_object(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            string arg0 = LuaScriptMgr.GetLuaString(L, 1);
            object arg1 = LuaScriptMgr.GetVarObject(L, 2);
            KeyValuePair<string, object> obj = new KeyValuePair<string, object>(arg0, arg1);
            LuaScriptMgr.PushValue(L, obj);
            return 1;
        }
        else if (count == 0)
        {
            // The default pair has a null string key and a null value.
            LuaScriptMgr.PushValue(L, new KeyValuePair<string, object>());
            return 1;
        }

        return LuaDLL.luaL_error(L, "invalid arguments to method: KeyValuePair<string,object>.New");
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Key(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name Key");
            else
                return LuaDLL.luaL_error(L, "attempt to index Key on a nil value");
        }

        KeyValuePair<string, object> self = (KeyValuePair<string, object>)obj;
        // The key is a string, so it is pushed with the plain Push overload.
        LuaScriptMgr.Push(L, self.Key);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Value(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                return LuaDLL.luaL_error(L, "unknown member name Value");
            else
                return LuaDLL.luaL_error(L, "attempt to index Value on a nil value");
        }

        KeyValuePair<string, object> self = (KeyValuePair<string, object>)obj;

        LuaScriptMgr.PushVarObject(L, self.Value);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
            LuaScriptMgr.Push(L, obj.ToString());
        else
            LuaScriptMgr.Push(L, "Table: KeyValuePair_string_object");

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        KeyValuePair<string, object> obj = (KeyValuePair<string, object>)LuaScriptMgr.GetNetObjectSelf(L, 1, "KeyValuePair<string,object>");
        string o = obj.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
