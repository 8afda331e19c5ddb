/*
 * Exposes the TreasureHoleActivityTable type to Lua scripts. Register hands a method table and a
 * read-only field table to LuaScriptMgr.RegisterLib under the Lua name
 * "TreasureHoleActivityTable", with TableBase as its base type. Each callback follows the Lua C
 * function convention: it reads its arguments from the stack of state L, where index 1 is the
 * receiver for instance members, and returns how many results it pushed. All field getters share
 * one pattern that raises a Lua error when the receiver is not a TreasureHoleActivityTable. The
 * static Parser and Converter build a dictionary of rows keyed by int, one from a stream and one
 * from any Lua value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Profiling;
using LuaInterface;

public class TreasureHoleActivityTableWrap
{
	/// <summary>
	/// Must run against a live Lua state before scripts can use the "TreasureHoleActivityTable"
	/// name. "New" maps to the zero-argument constructor callback, and "GetClassType" returns the
	/// shared classType field.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateTreasureHoleActivityTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field is given a null setter, so Lua code can read these eight values but has no
		// registered way to assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActivityName", get_ActivityName, null),
			new LuaField("StartTime", get_StartTime, null),
			new LuaField("EndTime", get_EndTime, null),
			new LuaField("ActivityType", get_ActivityType, null),
			new LuaField("Groupid", get_Groupid, null),
			new LuaField("ActivityNum", get_ActivityNum, null),
			new LuaField("Enable", get_Enable, null),
			new LuaField("ActivityDescribe", get_ActivityDescribe, null),
		};

		LuaScriptMgr.RegisterLib(L, "TreasureHoleActivityTable", typeof(TreasureHoleActivityTable), regs, fields, typeof(TableBase));
	}

	/// <summary>
	/// Backs "New" in Lua and accepts only an empty argument list. For example, New() pushes a
	/// fresh instance and reports 1 result, while New(5) gives count 1 and raises the "invalid
	/// arguments" Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateTreasureHoleActivityTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			TreasureHoleActivityTable obj = new TreasureHoleActivityTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TreasureHoleActivityTable.New");
		}

		return 0;
	}

	/// <summary>
	/// Pushes the System.Type held in classType, so Lua can compare or pass around the CLR type of
	/// this table class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Reads the receiver at stack index 1 and pushes its ActivityName. Every getter below repeats
	/// these steps, with only the member name changing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ActivityName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)o;

		// A null receiver gets a message chosen by its Lua type. A plain Lua table means the key
		// was looked up on something that is not a wrapped object, so it is reported as an unknown
		// member; any other value is reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityName on a nil value");
			}
		}

		// Push picks its overload from the static type of the member, so the value type on the Lua
		// side follows the C# property type.
		LuaScriptMgr.Push(L, obj.ActivityName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StartTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EndTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EndTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ActivityType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Groupid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Groupid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Groupid on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Groupid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ActivityNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)o;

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

		// Enable goes through the same typed Push call as the other scalar fields, so it reaches
		// Lua as whatever that overload produces for the property's type.
		LuaScriptMgr.Push(L, obj.Enable);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ActivityDescribe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActivityDescribe");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActivityDescribe on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActivityDescribe);
		return 1;
	}

	/// <summary>
	/// Checks that only the receiver was passed, then leaves the release work to the table class's
	/// own Dispose; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasureHoleActivityTable");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Takes the receiver and a Stream. Because the stream is passed by ref, the reference is
	/// pushed back afterwards, so Lua sees the stream the table class ended with, even if it was
	/// replaced.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasureHoleActivityTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	/// <summary>
	/// Fills the receiver in place from the Stream at index 2 and reports 0 results, so Lua gets
	/// nothing back to chain on.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TreasureHoleActivityTable obj = (TreasureHoleActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "TreasureHoleActivityTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	/// <summary>
	/// Static entry with no receiver: the single stack argument is the Stream. The resulting
	/// Dictionary&lt;int, TableBase&gt; is handed to PushObject as a whole, as one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		Dictionary<int, TableBase> o = TreasureHoleActivityTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Accepts any Lua value through GetVarObject and leaves its interpretation to
	/// TreasureHoleActivityTable.Converter, which returns the same dictionary shape as Parser.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = TreasureHoleActivityTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	/// <summary>
	/// Set once for the class and shared by every GetClassType call.
	/// </summary>
	static Type classType = typeof(TreasureHoleActivityTable);
}
