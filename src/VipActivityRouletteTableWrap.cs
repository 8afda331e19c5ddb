/*
 * Exposes VipActivityRouletteTable to Lua scripts. Register hands LuaScriptMgr a set of callbacks
 * and getter-only fields under the Lua name VipActivityRouletteTable, with TableBase as its base
 * type. Each callback reads its arguments from the Lua stack starting at slot 1, forwards them to
 * the matching member of the object or class, and returns how many values it pushed back. Instance
 * calls expect the object in slot 1, as in obj:Serialize(stream), while Parser and Converter take
 * their input there instead.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class VipActivityRouletteTableWrap
{
	public static void Register(IntPtr L)
	{
        // Each entry binds a Lua-visible name to a callback; the name New maps to the constructor
        // wrapper, not to a C# method called New.
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateVipActivityRouletteTable),
			new LuaMethod("GetClassType", GetClassType),
        };

        // Every field passes null as its setter, so only reads are wired, and each getter pushes
        // the property's value at the moment of access.
        LuaField[] fields = new LuaField[]
        {
			new LuaField("ActivityName", get_ActivityName, null),
			new LuaField("StartTime", get_StartTime, null),
			new LuaField("EndTime", get_EndTime, null),
			new LuaField("ActivityType", get_ActivityType, null),
			new LuaField("ActivityNum", get_ActivityNum, null),
			new LuaField("Groupid", get_Groupid, null),
			new LuaField("Enable", get_Enable, null),
			new LuaField("ActivityDescribe", get_ActivityDescribe, null),
        };

		// Registration has to run before any Lua code refers to the VipActivityRouletteTable name;
		// the last argument passes TableBase as the base type.
		LuaScriptMgr.RegisterLib(L, "VipActivityRouletteTable", typeof(VipActivityRouletteTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 _CreateVipActivityRouletteTable(IntPtr L)
    {
        // lua_gettop gives the number of arguments on the stack, so VipActivityRouletteTable.New()
        // has count 0 and builds an object, while New(1) has count 1 and falls through to the
        // error.
        Int32 count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            VipActivityRouletteTable obj = new VipActivityRouletteTable();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // luaL_error raises a Lua error instead of returning normally, so the return 0 below only
        // satisfies the C# signature.
        LuaDLL.luaL_error(L, "invalid arguments to method: VipActivityRouletteTable.New");
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 GetClassType(IntPtr L)
    {
        // classType is a static field set when the type is loaded, so every call pushes the same
        // Type.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_ActivityName(IntPtr L)
	{
		// GetLuaObject reads slot 1, the value being indexed; the cast below then expects a
		// VipActivityRouletteTable or null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteTable v = (VipActivityRouletteTable)o;

		// A null receiver is reported in one of two ways: a plain Lua table in slot 1 means the
		// name was looked up on a table lacking it, and anything else counts as indexing nil. The
		// error is raised before v.ActivityName is reached.
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ActivityName");
			else
				LuaDLL.luaL_error(L, "attempt to index ActivityName on a nil value");
		}

		LuaScriptMgr.Push(L, v.ActivityName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_StartTime(IntPtr L)
	{
		// Same pattern as get_ActivityName; only the member pushed and the error text differ.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteTable v = (VipActivityRouletteTable)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			else
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
		}

		LuaScriptMgr.Push(L, v.StartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteTable v = (VipActivityRouletteTable)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EndTime");
			else
				LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
		}

		LuaScriptMgr.Push(L, v.EndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_ActivityType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteTable v = (VipActivityRouletteTable)o;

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
	static Int32 get_ActivityNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteTable v = (VipActivityRouletteTable)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ActivityNum");
			else
				LuaDLL.luaL_error(L, "attempt to index ActivityNum on a nil value");
		}

		LuaScriptMgr.Push(L, v.ActivityNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_Groupid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteTable v = (VipActivityRouletteTable)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Groupid");
			else
				LuaDLL.luaL_error(L, "attempt to index Groupid on a nil value");
		}

		LuaScriptMgr.Push(L, v.Groupid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteTable v = (VipActivityRouletteTable)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Enable");
			else
				LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
		}

		LuaScriptMgr.Push(L, v.Enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_ActivityDescribe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteTable v = (VipActivityRouletteTable)o;

		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ActivityDescribe");
			else
				LuaDLL.luaL_error(L, "attempt to index ActivityDescribe on a nil value");
		}

		LuaScriptMgr.Push(L, v.ActivityDescribe);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Dispose(IntPtr L)
    {
        // CheckArgsCount requires exactly one argument, the receiver, which GetNetObjectSelf then
        // fetches by its registered type name.
        LuaScriptMgr.CheckArgsCount(L, 1);
        VipActivityRouletteTable obj = (VipActivityRouletteTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityRouletteTable");
        obj.Dispose();
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Serialize(IntPtr L)
    {
        // Two arguments are required: the receiver in slot 1 and the stream in slot 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        VipActivityRouletteTable obj = (VipActivityRouletteTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityRouletteTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // Serialize takes the stream by ref and may assign a different one, so the local variable
        // is pushed back rather than the original argument, and the Lua caller should keep the
        // returned stream.
        obj.Serialize(ref arg0);
        LuaScriptMgr.PushObject(L, arg0);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Deserialize(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        VipActivityRouletteTable obj = (VipActivityRouletteTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityRouletteTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
        // Unlike Serialize, the stream is passed by value and nothing is pushed, so Lua receives 0
        // results.
        obj.Deserialize(arg0);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Parser(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
		// Parser is static, so slot 1 holds the stream itself rather than a receiver, as in
		// VipActivityRouletteTable.Parser(stream).
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
        System.Collections.Generic.Dictionary<System.Int32, TableBase> o = VipActivityRouletteTable.Parser(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static Int32 Converter(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetVarObject takes slot 1 as whatever type it holds, so any Lua value is accepted and
        // VipActivityRouletteTable.Converter decides how to read it.
        System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
        System.Collections.Generic.Dictionary<System.Int32, TableBase> o = VipActivityRouletteTable.Converter(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

	/// <summary>
	/// Cached Type that GetClassType pushes.
	/// </summary>
	static Type classType = typeof(VipActivityRouletteTable);
}
