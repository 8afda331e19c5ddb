/*
 * Exposes VipActivityMightRankTable to Lua. Register passes the callback tables below to
 * LuaScriptMgr.RegisterLib, with TableBase as the base type. After that, Lua calls reach the
 * static callbacks here. Each callback reads its arguments from the Lua stack at L, calls the
 * matching member on the object or class, pushes any result, and returns how many values it
 * pushed.
 */
using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using LuaInterface;

public class VipActivityMightRankTableWrap
{
	/// <summary>
	/// New maps to the constructor wrapper. Parser and Converter call static members of the table
	/// class, so their callbacks take no self argument.
	/// </summary>
	static LuaMethod[] methods = new LuaMethod[]
	{
		new LuaMethod("Dispose", Dispose),
		new LuaMethod("Serialize", Serialize),
		new LuaMethod("Deserialize", Deserialize),
		new LuaMethod("Parser", Parser),
		new LuaMethod("Converter", Converter),
		new LuaMethod("New", _CreateVipActivityMightRankTable),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Every entry passes null as its setter, so Lua can read these seven values but cannot assign
	/// them through this binding.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("ActivityDescribe", get_ActivityDescribe, null),
		new LuaField("ActivityName", get_ActivityName, null),
		new LuaField("ActivityType", get_ActivityType, null),
		new LuaField("Enable", get_Enable, null),
		new LuaField("EndTime", get_EndTime, null),
		new LuaField("Groupid", get_Groupid, null),
		new LuaField("StartTime", get_StartTime, null),
	};

	/// <summary>
	/// Must run on a state before Lua code uses the name VipActivityMightRankTable.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "VipActivityMightRankTable", typeof(VipActivityMightRankTable), methods, fields, typeof(TableBase));
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method in ahead-of-time Unity builds.
	/// The return value is the number of results pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateVipActivityMightRankTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the argument-free form is supported. New() pushes one new object, and any argument
		// count above zero raises a Lua error instead.
		if (count == 0)
		{
			VipActivityMightRankTable obj = new VipActivityMightRankTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: VipActivityMightRankTable.New");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter follows this pattern, with slot 1 holding the object being indexed. If nothing
	/// resolves there, a plain Lua table gets the unknown member error and anything else gets the
	/// index-on-nil error; otherwise one value is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityDescribe(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)o;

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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)o;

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
	static int get_ActivityType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)o;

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

		LuaScriptMgr.Push(L, obj.ActivityType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)o;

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
	static int get_EndTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)o;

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
	static int get_Groupid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Groupid");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Groupid on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Groupid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)o;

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
	static int Dispose(IntPtr L)
	{
		// Takes exactly the self argument, resolved through the type name given, and pushes
		// nothing back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityMightRankTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		// Called from Lua as obj:Serialize(stream), so it takes two slots: self and the stream.
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityMightRankTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		obj.Serialize(ref arg0);
		// Serialize takes the stream by reference and may replace it, so Lua receives whatever the
		// variable holds after the call.
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipActivityMightRankTable obj = (VipActivityMightRankTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityMightRankTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Fills the existing object from the stream in place, so no results are pushed.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		// Needs only the stream in slot 1. The dictionary the class builds goes back to Lua as a
		// single object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		Dictionary<int, TableBase> o = VipActivityMightRankTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value in slot 1, whereas Parser requires a Stream.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = VipActivityMightRankTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Returned by GetClassType so Lua can obtain the System.Type of the wrapped class.
	/// </summary>
	static Type classType = typeof(VipActivityMightRankTable);
}
