/*
 * Exposes KeyValuePair<int, stVLAGiftData> to Lua as KeyValuePair_int_stVLAGiftData, with a New
 * constructor, read-only Key and Value fields, GetClassType and two string conversions. Register
 * builds the method and field tables and passes them, together with typeof(stVLAGiftData) as the
 * last argument, to LuaScriptMgr.RegisterLib. Every callback works on the Lua stack L and returns
 * the number of values it pushed.
 */
using LuaInterface;
using System.Collections.Generic;
using System;

public class KeyValuePair_int_stVLAGiftDataWrap
{
    /// <summary>
    /// Type returned to Lua by GetClassType, computed once when the class is initialised.
    /// </summary>
    static Type classType = typeof(KeyValuePair<int, stVLAGiftData>);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[] {
            new LuaMethod("ToString", ToString),
            new LuaMethod("New", _CreateKeyValuePair_int_stVLAGiftData),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__tostring", Lua_ToString),
        };

        // A null setter makes each field read-only from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Key", get_Key, null),
            new LuaField("Value", get_Value, null),
        };

        LuaScriptMgr.RegisterLib(L, "KeyValuePair_int_stVLAGiftData", typeof(KeyValuePair<int, stVLAGiftData>), regs, fields, typeof(stVLAGiftData));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateKeyValuePair_int_stVLAGiftData(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            // Slot 2 is read as a .NET object of type stVLAGiftData and cast before it becomes the
            // pair's value.
            stVLAGiftData arg1 = (stVLAGiftData)LuaScriptMgr.GetNetObject(L, 2, typeof(stVLAGiftData));
            KeyValuePair<int, stVLAGiftData> obj = new KeyValuePair<int, stVLAGiftData>(arg0, arg1);
            LuaScriptMgr.PushValue(L, obj);
            return 1;
        }
        else if (count == 0)
        {
            // The default pair has Key 0 and the default of stVLAGiftData as its value.
            LuaScriptMgr.PushValue(L, new KeyValuePair<int, stVLAGiftData>());
            return 1;
        }

        return LuaDLL.luaL_error(L, "invalid arguments to method: KeyValuePair<int,stVLAGiftData>.New");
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

        KeyValuePair<int, stVLAGiftData> self = (KeyValuePair<int, stVLAGiftData>)obj;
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

        KeyValuePair<int, stVLAGiftData> self = (KeyValuePair<int, stVLAGiftData>)obj;

        LuaScriptMgr.PushObject(L, self.Value);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
            LuaScriptMgr.Push(L, obj.ToString());
        else
            LuaScriptMgr.Push(L, "Table: KeyValuePair_int_stVLAGiftData");

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        KeyValuePair<int, stVLAGiftData> obj = (KeyValuePair<int, stVLAGiftData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "KeyValuePair<int,stVLAGiftData>");
        string o = obj.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
