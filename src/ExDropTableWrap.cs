/*
 * Exposes ExDropTable to Lua under the name "ExDropTable", with TableBase passed to RegisterLib as
 * its base type. Lua gets three read-only fields: WeekLoopList and DropTimeRange are pushed as
 * arrays and Enable as a single value, all registered with null setters. Instance methods read the
 * ExDropTable from stack slot 1, and the static Parser and Converter read their input from slot 1.
 * Each callback returns the count of values it left on the stack.
 */
using LuaInterface;

public class ExDropTableWrap
{
    public static void Register(System.IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Dispose", Dispose),
            new LuaMethod("Serialize", Serialize),
            new LuaMethod("Deserialize", Deserialize),
            new LuaMethod("Parser", Parser),
            new LuaMethod("Converter", Converter),
            new LuaMethod("New", _CreateExDropTable),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("WeekLoopList", get_WeekLoopList, null),
            new LuaField("DropTimeRange", get_DropTimeRange, null),
            new LuaField("Enable", get_Enable, null),
        };

        LuaScriptMgr.RegisterLib(L, "ExDropTable", typeof(ExDropTable), regs, fields, typeof(TableBase));
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateExDropTable(System.IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // ExDropTable.New() creates an object, while ExDropTable:New() passes one argument and
        // ends in luaL_error.
        if (count == 0)
        {
            ExDropTable obj = new ExDropTable();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: ExDropTable.New");
        return 0;
    }

    /// <summary>
    /// The Type is cached once per class, so GetClassType pushes the same Type on every call.
    /// </summary>
    static System.Type classType = typeof(ExDropTable);

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_WeekLoopList(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ExDropTable obj = (ExDropTable)o;

        // When slot 1 does not give an ExDropTable, the error text depends on its Lua type: a
        // table gives "unknown member name WeekLoopList", any other value gives the nil-index
        // message.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name WeekLoopList");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index WeekLoopList on a nil value");
            }
        }

        LuaScriptMgr.PushArray(L, obj.WeekLoopList);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_DropTimeRange(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ExDropTable obj = (ExDropTable)o;

        // This is the same null check as in WeekLoopList, with this field's name in both messages.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name DropTimeRange");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index DropTimeRange on a nil value");
            }
        }

        LuaScriptMgr.PushArray(L, obj.DropTimeRange);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Enable(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        ExDropTable obj = (ExDropTable)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Enable");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
            }
        }

        // Enable is pushed with Push, not PushArray or PushObject, so the overload matching its
        // declared type is used.
        LuaScriptMgr.Push(L, obj.Enable);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Dispose(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        ExDropTable obj = (ExDropTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExDropTable");
        obj.Dispose();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Serialize(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ExDropTable obj = (ExDropTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExDropTable");
        System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // The stream is passed by ref and pushed back afterwards, so Lua receives whatever stream
        // Serialize left in arg0, possibly a different one from the argument.
        obj.Serialize(ref arg0);
        LuaScriptMgr.PushObject(L, arg0);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Deserialize(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ExDropTable obj = (ExDropTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ExDropTable");
        System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // Nothing is pushed back, so the Lua call returns no values.
        obj.Deserialize(arg0);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Parser(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // There is no self here: Parser is static, so its one argument, the stream, sits in slot
        // 1.
        System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
        System.Collections.Generic.Dictionary<int, TableBase> o = ExDropTable.Parser(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Converter(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Any Lua value is accepted through GetVarObject; the result is pushed as one
        // Dictionary<int, TableBase> object.
        object arg0 = LuaScriptMgr.GetVarObject(L, 1);
        System.Collections.Generic.Dictionary<int, TableBase> o = ExDropTable.Converter(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

}
