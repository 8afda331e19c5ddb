/*
 * Exposes VipActivityTable to Lua. Register binds the Lua name VipActivityTable to a set of
 * callbacks and getter-only fields, with TableBase as the base type. Each callback reads its
 * arguments from the Lua stack, calls the matching member, and returns the count of values pushed
 * back. Instance methods take the object in slot 1, while Parser and Converter take their input
 * there. Array-valued results, namely the data field and the sorted list, go through PushArray
 * rather than Push.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class VipActivityTableWrap
{
	public static void Register(IntPtr L)
	{
        // Apart from GetSortedDataByActivityNum, this list is the same set as the other table
        // wrapper: constructor, Dispose, Serialize, Deserialize, Parser, Converter and
        // GetClassType.
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("GetSortedDataByActivityNum", GetSortedDataByActivityNum),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateVipActivityTable),
			new LuaMethod("GetClassType", GetClassType),
        };

        // All three fields are read-only from this registration, because each setter is null.
        LuaField[] fields = new LuaField[]
        {
			new LuaField("data", get_data, null),
			new LuaField("ActivityType", get_ActivityType, null),
			new LuaField("ActivityGroupId", get_ActivityGroupId, null),
        };

		LuaScriptMgr.RegisterLib(L, "VipActivityTable", typeof(VipActivityTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 _CreateVipActivityTable(IntPtr L)
    {
        Int32 count = LuaDLL.lua_gettop(L);

        // Only a zero-argument New() constructs an object; any argument count above 0 raises a Lua
        // error, so the return 0 after it is not reached in practice.
        if (count == 0)
        {
            VipActivityTable obj = new VipActivityTable();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: VipActivityTable.New");
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_data(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityTable v = (VipActivityTable)o;

		// A table in slot 1 reports an unknown member, and any other value reports indexing nil;
		// the error is raised before v.data is read.
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name data");
			else
				LuaDLL.luaL_error(L, "attempt to index data on a nil value");
		}

		// data is an array, so it goes through PushArray instead of Push.
		LuaScriptMgr.PushArray(L, v.data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_ActivityType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityTable v = (VipActivityTable)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ActivityType");
			else
				LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
		}

		LuaScriptMgr.Push(L, v.ActivityType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_ActivityGroupId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityTable v = (VipActivityTable)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ActivityGroupId");
			else
				LuaDLL.luaL_error(L, "attempt to index ActivityGroupId on a nil value");
		}

		LuaScriptMgr.Push(L, v.ActivityGroupId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 GetSortedDataByActivityNum(IntPtr L)
    {
        // Only the receiver is needed; the ordering by ActivityNum is decided inside
        // VipActivityTable, and the resulting stVipActivityParam array is pushed as one result.
        LuaScriptMgr.CheckArgsCount(L, 1);
        VipActivityTable obj = (VipActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityTable");
        stVipActivityParam[] o = obj.GetSortedDataByActivityNum();
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Dispose(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        VipActivityTable obj = (VipActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityTable");
        obj.Dispose();
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Serialize(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        VipActivityTable obj = (VipActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // The stream is passed by ref, so the possibly replaced stream is what Lua receives back.
        obj.Serialize(ref arg0);
        LuaScriptMgr.PushObject(L, arg0);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Deserialize(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        VipActivityTable obj = (VipActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // Deserialize pushes nothing and returns 0 results.
        obj.Deserialize(arg0);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Parser(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
		// This is a static call, so slot 1 is the stream and there is no receiver.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
        System.Collections.Generic.Dictionary<System.Int32, TableBase> o = VipActivityTable.Parser(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Converter(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Any Lua value is accepted here; VipActivityTable.Converter decides what it can convert.
        System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
        System.Collections.Generic.Dictionary<System.Int32, TableBase> o = VipActivityTable.Converter(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

	/// <summary>
	/// Static Type cache read by GetClassType.
	/// </summary>
	static Type classType = typeof(VipActivityTable);
}
