/*
 * Exposes KeyValuePair<object, object> to Lua as KeyValuePair_object_object. Because both type
 * parameters are object, keys and values cross the boundary through the GetVarObject and
 * PushVarObject helpers rather than typed readers. Register collects the callbacks into tables for
 * LuaScriptMgr.RegisterLib. Each callback uses slot 1 as the pair or first argument and returns
 * its push count.
 */
using LuaInterface;
using System.Collections.Generic;
using System;

public class KeyValuePair_object_objectWrap
{
    /// <summary>
    /// Cached Type pushed by GetClassType.
    /// </summary>
    static Type classType = typeof(KeyValuePair<object, object>);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("ToString", ToString),
            new LuaMethod("New", _CreateKeyValuePair_object_object),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__tostring", Lua_ToString),
        };

        // Key and Value are registered without setters, so they are read-only from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Key", get_Key, null),
            new LuaField("Value", get_Value, null),
        };

        LuaScriptMgr.RegisterLib(L, "KeyValuePair_object_object", typeof(KeyValuePair<object, object>), regs, fields, typeof(object));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateKeyValuePair_object_object(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            object arg0 = LuaScriptMgr.GetVarObject(L, 1);
            object arg1 = LuaScriptMgr.GetVarObject(L, 2);
            KeyValuePair<object, object> obj = new KeyValuePair<object, object>(arg0, arg1);
            LuaScriptMgr.PushValue(L, obj);
            return 1;
        }
        else if (count == 0)
        {
            // The default pair has both Key and Value set to null, since object is a reference
            // type.
            LuaScriptMgr.PushValue(L, new KeyValuePair<object, object>());
            return 1;
        }

        return LuaDLL.luaL_error(L, "invalid arguments to method: KeyValuePair<object,object>.New");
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

        KeyValuePair<object, object> self = (KeyValuePair<object, object>)obj;

        // The key is pushed with PushVarObject because its runtime type is not fixed.
        LuaScriptMgr.PushVarObject(L, self.Key);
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

        KeyValuePair<object, object> self = (KeyValuePair<object, object>)obj;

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
            LuaScriptMgr.Push(L, "Table: KeyValuePair_object_object");

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        KeyValuePair<object, object> obj = (KeyValuePair<object, object>)LuaScriptMgr.GetNetObjectSelf(L, 1, "KeyValuePair<object,object>");
        string o = obj.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
