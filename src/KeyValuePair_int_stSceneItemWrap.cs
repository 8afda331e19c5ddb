/*
 * Exposes KeyValuePair<int, stSceneItem> to Lua under the global name
 * KeyValuePair_int_stSceneItem. Register hands LuaScriptMgr.RegisterLib a method table and a field
 * table, and the other static methods are the callbacks those tables point at. Each callback reads
 * its arguments from the Lua stack L, pushes its results back onto it and returns how many results
 * it pushed, following the Lua C API convention.
 */
using LuaInterface;
using System.Collections.Generic;
using System;

public class KeyValuePair_int_stSceneItemWrap
{
    /// <summary>
    /// Cached Type object that GetClassType hands back to Lua.
    /// </summary>
    static Type classType = typeof(KeyValuePair<int, stSceneItem>);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("ToString", ToString),
            new LuaMethod("New", _CreateKeyValuePair_int_stSceneItem),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__tostring", Lua_ToString),
        };

        // Both fields pass null as the setter, so Lua can read Key and Value but cannot assign
        // them.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Key", get_Key, null),
            new LuaField("Value", get_Value, null),
        };

        LuaScriptMgr.RegisterLib(L, "KeyValuePair_int_stSceneItem", typeof(KeyValuePair<int, stSceneItem>), regs, fields, typeof(stSceneItem));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateKeyValuePair_int_stSceneItem(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            // The key arrives as a Lua number and is cast to int before the pair is built.
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            stSceneItem arg1 = (stSceneItem)LuaScriptMgr.GetNetObject(L, 2, typeof(stSceneItem));
            KeyValuePair<int, stSceneItem> obj = new KeyValuePair<int, stSceneItem>(arg0, arg1);
            LuaScriptMgr.PushValue(L, obj);
            return 1;
        }
        else if (count == 0)
        {
            // default(KeyValuePair) has Key 0 and the default value of stSceneItem.
            LuaScriptMgr.PushValue(L, new KeyValuePair<int, stSceneItem>());
            return 1;
        }

        return LuaDLL.luaL_error(L, "invalid arguments to method: KeyValuePair<int,stSceneItem>.New");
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

        // KeyValuePair is a struct, so this cast unboxes a local copy and reads Key from that
        // copy.
        KeyValuePair<int, stSceneItem> self = (KeyValuePair<int, stSceneItem>)obj;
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

        KeyValuePair<int, stSceneItem> self = (KeyValuePair<int, stSceneItem>)obj;

        LuaScriptMgr.PushValue(L, self.Value);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
            LuaScriptMgr.Push(L, obj.ToString());
        else
            LuaScriptMgr.Push(L, "Table: KeyValuePair_int_stSceneItem");

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        KeyValuePair<int, stSceneItem> obj = (KeyValuePair<int, stSceneItem>)LuaScriptMgr.GetNetObjectSelf(L, 1, "KeyValuePair<int,stSceneItem>");
        string o = obj.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
