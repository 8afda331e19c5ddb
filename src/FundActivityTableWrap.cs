/*
 * Exposes FundActivityTable to Lua scripts through the LuaInterface binding layer. Register builds
 * one table of callable methods and one of field getter/setter callbacks, then passes both to
 * LuaScriptMgr.RegisterLib with TableBase as the base type. Each callback reads its arguments from
 * the Lua stack, acts on the FundActivityTable at slot 1 (or on a Stream or plain value for the
 * static calls), and returns the number of values it pushed back. Register has to run on a Lua
 * state before scripts there can call FundActivityTable.New or touch its fields.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class FundActivityTableWrap
{
	/// <summary>
	/// Registers the type under the global name FundActivityTable on the given Lua state; L is the
	/// native pointer to that state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua-visible method names mapped to the static callbacks below; scripts construct
		// instances through "New", which is backed by _CreateFundActivityTable.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateFundActivityTable),
			new LuaMethod("GetClassType", GetClassType)
		};

		// Each entry pairs a getter with an optional setter. A null setter makes the field
		// read-only from Lua, so ActivityName, StartTime, EndTime, VipLevel and SubGroupId can be
		// read but not assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActivityName", get_ActivityName, null),
			new LuaField("StartTime", get_StartTime, null),
			new LuaField("EndTime", get_EndTime, null),
			new LuaField("ActivityType", get_ActivityType, set_ActivityType),
			new LuaField("VipLevel", get_VipLevel, null),
			new LuaField("SubGroupId", get_SubGroupId, null),
			new LuaField("ActivityDescribe", get_ActivityDescribe, set_ActivityDescribe),
			new LuaField("Enable", get_Enable, set_Enable),
			new LuaField("ActivityCondition", get_ActivityCondition, set_ActivityCondition)
		};

		// Passing TableBase as the base type lets lookups that miss here fall through to the
		// members registered for TableBase.
		LuaScriptMgr.RegisterLib(L, "FundActivityTable", typeof(FundActivityTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFundActivityTable(IntPtr L)
	{
		// Only the zero-argument form is accepted: FundActivityTable.New() leaves a count of 0,
		// pushes one new object and returns 1, while New(5) gives a count of 1 and ends in the
		// error below.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			FundActivityTable obj = new FundActivityTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Reports the bad call to the Lua caller as a Lua error.
		LuaDLL.luaL_error(L, "invalid arguments to method: FundActivityTable.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached System.Type held in classType as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityName(IntPtr L)
	{
		// Every getter and setter starts this way: slot 1 is the object being indexed, and
		// GetLuaObject turns it into the C# instance it wraps.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			// A null result is split into two cases so the message tells them apart: a plain Lua
			// table that has no such member, and a nil value.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityName");
			}
			return LuaDLL.luaL_error(L, "attempt to index ActivityName on a nil value");
		}
		// Pushes the field value onto the stack; the returned 1 tells Lua that one result was
		// produced.
		LuaScriptMgr.Push(L, fundActivityTable.ActivityName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name StartTime");
			}
			return LuaDLL.luaL_error(L, "attempt to index StartTime on a nil value");
		}
		// Same lookup and error handling as get_ActivityName, returning StartTime.
		LuaScriptMgr.Push(L, fundActivityTable.StartTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EndTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name EndTime");
			}
			return LuaDLL.luaL_error(L, "attempt to index EndTime on a nil value");
		}
		LuaScriptMgr.Push(L, fundActivityTable.EndTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityType(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityType");
			}
			return LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
		}
		// ActivityType can be read here and is also writable through set_ActivityType.
		LuaScriptMgr.Push(L, fundActivityTable.ActivityType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VipLevel(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name VipLevel");
			}
			return LuaDLL.luaL_error(L, "attempt to index VipLevel on a nil value");
		}
		// VipLevel has no setter, so this getter is its only Lua entry point.
		LuaScriptMgr.Push(L, fundActivityTable.VipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SubGroupId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name SubGroupId");
			}
			return LuaDLL.luaL_error(L, "attempt to index SubGroupId on a nil value");
		}
		LuaScriptMgr.Push(L, fundActivityTable.SubGroupId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityDescribe(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityDescribe");
			}
			return LuaDLL.luaL_error(L, "attempt to index ActivityDescribe on a nil value");
		}
		LuaScriptMgr.Push(L, fundActivityTable.ActivityDescribe);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Enable(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Enable");
			}
			return LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
		}
		// Enable can be read here and is also writable through set_Enable.
		LuaScriptMgr.Push(L, fundActivityTable.Enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityCondition(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityCondition");
			}
			return LuaDLL.luaL_error(L, "attempt to index ActivityCondition on a nil value");
		}
		LuaScriptMgr.Push(L, fundActivityTable.ActivityCondition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ActivityType(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityType");
			}
			return LuaDLL.luaL_error(L, "attempt to index ActivityType on a nil value");
		}
		// For a field assignment, the object is at slot 1 and the assigned value at slot 3.
		// GetNumber returns a double and the int cast truncates toward zero, so 2.9 stores 2 and
		// -1.5 stores -1.
		fundActivityTable.ActivityType = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because an assignment produces no Lua result.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ActivityDescribe(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityDescribe");
			}
			return LuaDLL.luaL_error(L, "attempt to index ActivityDescribe on a nil value");
		}
		// Stores the string read from slot 3 as the new ActivityDescribe.
		fundActivityTable.ActivityDescribe = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Enable(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Enable");
			}
			return LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
		}
		// Same truncation as ActivityType: Enable = 1.7 from Lua stores 1.
		fundActivityTable.Enable = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ActivityCondition(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		FundActivityTable fundActivityTable = (FundActivityTable)luaObject;
		if (fundActivityTable == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name ActivityCondition");
			}
			return LuaDLL.luaL_error(L, "attempt to index ActivityCondition on a nil value");
		}
		// Same truncation as ActivityType: the number read from slot 3 is cast to int before it is
		// stored.
		fundActivityTable.ActivityCondition = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		// Requires exactly one argument, the instance itself, as in obj:Dispose().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches the instance at slot 1; the type name string is passed along
		// with it.
		FundActivityTable fundActivityTable = (FundActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "FundActivityTable");
		fundActivityTable.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Serialize(IntPtr L)
	{
		// Expects the instance and a Stream, as in obj:Serialize(stream).
		LuaScriptMgr.CheckArgsCount(L, 2);
		FundActivityTable fundActivityTable = (FundActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "FundActivityTable");
		Stream stream = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Serialize takes the stream by ref and may replace it, so the stream pushed back
		// afterwards can differ from the one passed in.
		fundActivityTable.Serialize(ref stream);
		// Returns that possibly replaced stream so the Lua caller keeps a handle to the one that
		// holds the written data.
		LuaScriptMgr.PushObject(L, stream);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FundActivityTable fundActivityTable = (FundActivityTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "FundActivityTable");
		Stream stream = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Fills this instance from the stream; no value is returned to Lua.
		fundActivityTable.Deserialize(stream);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Parser(IntPtr L)
	{
		// Static call with no instance: the single argument is the Stream to read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream stream = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		// Parser turns the stream into a Dictionary keyed by int whose values are TableBase
		// entries; the whole dictionary goes back to Lua as one object.
		Dictionary<int, TableBase> value = FundActivityTable.Parser(stream);
		LuaScriptMgr.PushObject(L, value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts whatever Lua value is at slot 1 as a plain object, and Converter
		// builds the same dictionary shape from it.
		object varObject = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> value = FundActivityTable.Converter(varObject);
		LuaScriptMgr.PushObject(L, value);
		return 1;
	}

	/// <summary>
	/// Cached once per class and returned by GetClassType.
	/// </summary>
	private static Type classType = typeof(FundActivityTable);
}
