/*
 * Exposes ExDropInfoTable to Lua under the name "ExDropInfoTable", with TableBase passed to
 * RegisterLib as its base type. Instance callbacks take the table object from stack slot 1, while
 * Parser and Converter are static and read their single input from slot 1 directly. The data field
 * gets both a getter and a setter, so Lua can read and replace the whole Dictionary<int,
 * stDropInfo>. Serialization goes through a System.IO.Stream that Lua supplies.
 */
using LuaInterface;

public class ExDropInfoTableWrap
{
    public static void Register(System.IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Dispose", Dispose),
            new LuaMethod("GetDropInfos", GetDropInfos),
            new LuaMethod("Serialize", Serialize),
            new LuaMethod("Deserialize", Deserialize),
            new LuaMethod("Parser", Parser),
            new LuaMethod("Converter", Converter),
            new LuaMethod("New", _CreateExDropInfoTable),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("data", get_data, set_data),
        };

        LuaScriptMgr.RegisterLib(L, "ExDropInfoTable", typeof(ExDropInfoTable), regs, fields, typeof(TableBase));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateExDropInfoTable(System.IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only an argument-free call creates a new table; any argument, including self from a
        // colon call, leads to luaL_error.
        if (count == 0)
        {
            ExDropInfoTable obj = new ExDropInfoTable();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: ExDropInfoTable.New");
        return 0;
    }

    static System.Type classType = typeof(ExDropInfoTable);

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_data(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ExDropInfoTable obj = (ExDropInfoTable)o;

        // When slot 1 does not give an ExDropInfoTable, the message depends on slot 1's Lua type:
        // a table gives "unknown member name data", any other type gives the nil-index message.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name data");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index data on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.data);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_data(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ExDropInfoTable obj = (ExDropInfoTable)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name data");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index data on a nil value");
            }
        }

        // The new value is read from slot 3 and must convert to Dictionary<int, stDropInfo>; the
        // object itself comes from slot 1.
        obj.data = (System.Collections.Generic.Dictionary<int, stDropInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, stDropInfo>));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Dispose(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        ExDropInfoTable obj = (ExDropInfoTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExDropInfoTable");
        obj.Dispose();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetDropInfos(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        ExDropInfoTable obj = (ExDropInfoTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExDropInfoTable");
        stDropInfo[] o = obj.GetDropInfos();
        // The stDropInfo array goes back to Lua through PushArray rather than PushObject.
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Serialize(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ExDropInfoTable obj = (ExDropInfoTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExDropInfoTable");
        System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // Serialize takes the stream by ref, so the callee may replace it; the wrapper pushes arg0
        // after the call, handing Lua whichever stream the variable then holds.
        obj.Serialize(ref arg0);
        LuaScriptMgr.PushObject(L, arg0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Deserialize(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ExDropInfoTable obj = (ExDropInfoTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExDropInfoTable");
        System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // Unlike Serialize, nothing is pushed back here, so the Lua call returns no values.
        obj.Deserialize(arg0);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Parser(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
        // This is a static call, so slot 1 holds the stream rather than a table instance, and the
        // resulting Dictionary<int, TableBase> is pushed as one object.
        System.Collections.Generic.Dictionary<int, TableBase> o = ExDropInfoTable.Parser(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Converter(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetVarObject accepts a Lua value of any type here, and ExDropInfoTable.Converter decides
        // what to build from it.
        object arg0 = LuaScriptMgr.GetVarObject(L, 1);
        System.Collections.Generic.Dictionary<int, TableBase> o = ExDropInfoTable.Converter(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

}
