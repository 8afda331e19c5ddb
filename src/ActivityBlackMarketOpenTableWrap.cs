/*
 * Exposes ActivityBlackMarketOpenTable to Lua as a library of the same name. Register binds a
 * constructor, a type query, stream-based Serialize/Deserialize, the static Parser and Converter
 * factories, and ten read-only fields. Each callback reads its arguments from the Lua stack of the
 * state L and pushes its results back. It returns how many values it pushed, or raises a Lua error
 * through luaL_error. Register must run on a state before any Lua script uses the
 * ActivityBlackMarketOpenTable name.
 */
using System;
using LuaInterface;

public class ActivityBlackMarketOpenTableWrap
{
	/// <summary>
	/// Builds the method and field tables and hands them to LuaScriptMgr.RegisterLib. Every
	/// LuaField here has a null setter, so Lua scripts can read these ten values but get no setter
	/// for them from this binding.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateActivityBlackMarketOpenTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActivityType", get_ActivityType, null),
			new LuaField("ShowTime", get_ShowTime, null),
			new LuaField("StartTime", get_StartTime, null),
			new LuaField("EndTime", get_EndTime, null),
			new LuaField("VipLevelRange", get_VipLevelRange, null),
			new LuaField("LevelRange", get_LevelRange, null),
			new LuaField("Enable", get_Enable, null),
			new LuaField("IconList", get_IconList, null),
			new LuaField("ActivityName", get_ActivityName, null),
			new LuaField("ActivityDescribe", get_ActivityDescribe, null),
		};

		// TableBase is passed as the base type. Lua sees ActivityBlackMarketOpenTable as derived
		// from TableBase's binding rather than as a standalone class.
		LuaScriptMgr.RegisterLib(L, "ActivityBlackMarketOpenTable", typeof(ActivityBlackMarketOpenTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native Lua code, which AOT
	/// platforms need for reverse P/Invoke. Only the zero-argument form of New is supported.
	/// Calling New(x) with any argument, for example, takes the error branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateActivityBlackMarketOpenTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ActivityBlackMarketOpenTable obj = new ActivityBlackMarketOpenTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: ActivityBlackMarketOpenTable.New");
		}
	}

	/// <summary>
	/// The Type is cached once in a static field, so GetClassType pushes the same object on every
	/// call without repeating typeof.
	/// </summary>
	static Type classType = typeof(ActivityBlackMarketOpenTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter follows this pattern: slot 1 holds the indexed object. A null result yields one
	/// of two errors. If slot 1 is a plain Lua table, the member name is treated as unknown. Any
	/// other value, nil included, is reported as indexing a nil value. The cast runs before the
	/// null check, so a non-null object of another type throws InvalidCastException instead of
	/// either Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityType");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
			}
		}

		// One value is pushed and the count 1 is returned, following the Lua C function convention
		// that the return value is the number of results on the stack.
		LuaScriptMgr.Push(L, obj.ActivityType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ShowTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ShowTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShowTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name EndTime");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VipLevelRange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name VipLevelRange");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index VipLevelRange on a nil value");
			}
		}

		// The range and icon-list members go through PushObject rather than the typed Push
		// overloads that the scalar members use. Lua therefore receives them as wrapped managed
		// objects.
		LuaScriptMgr.PushObject(L, obj.VipLevelRange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LevelRange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name LevelRange");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index LevelRange on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.LevelRange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Enable");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IconList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IconList");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IconList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.IconList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityName");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ActivityName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityDescribe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityDescribe");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index ActivityDescribe on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityDescribe);
		return 1;
	}

	/// <summary>
	/// Lua calls this as obj:Serialize(stream), which is exactly two stack slots, checked first.
	/// The stream goes in by ref, so the method may replace it. The possibly new stream is pushed
	/// back as the single result, and callers should use that returned value rather than their
	/// original reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityBlackMarketOpenTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	/// <summary>
	/// Reads the table's data from the stream given as the second argument into the object in slot
	/// 1. Nothing is pushed, so the Lua call returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ActivityBlackMarketOpenTable obj = (ActivityBlackMarketOpenTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "ActivityBlackMarketOpenTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	/// <summary>
	/// Static entry point with no self argument: the single argument is the stream. The resulting
	/// int-keyed dictionary of TableBase rows is pushed as one opaque object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.Collections.Generic.Dictionary<int, TableBase> o = ActivityBlackMarketOpenTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// GetVarObject accepts a Lua value of any type as the sole argument. How that value is turned
	/// into the returned int-keyed dictionary is left to ActivityBlackMarketOpenTable.Converter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<int, TableBase> o = ActivityBlackMarketOpenTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
