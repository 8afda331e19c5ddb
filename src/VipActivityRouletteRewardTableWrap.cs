/*
 * Exposes VipActivityRouletteRewardTable to Lua in the same way as the wrapper above, with four
 * read-only fields instead of seven. Register hands the method and field tables to
 * LuaScriptMgr.RegisterLib with TableBase as the base type. Each callback reads its arguments from
 * the Lua stack at L, calls the matching member, and returns the number of values pushed.
 */
using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using LuaInterface;

public class VipActivityRouletteRewardTableWrap
{
	/// <summary>
	/// Lua-callable names; New goes to the constructor wrapper, and Parser and Converter act on the
	/// class rather than an instance.
	/// </summary>
	static LuaMethod[] methods = new LuaMethod[]
	{
		new LuaMethod("Dispose", Dispose),
		new LuaMethod("Serialize", Serialize),
		new LuaMethod("Deserialize", Deserialize),
		new LuaMethod("Parser", Parser),
		new LuaMethod("Converter", Converter),
		new LuaMethod("New", _CreateVipActivityRouletteRewardTable),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// The setters are null, so Lua can read Groupid, IIndex, Cost and CostRewards but cannot write
	/// them here.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Groupid", get_Groupid, null),
		new LuaField("IIndex", get_IIndex, null),
		new LuaField("Cost", get_Cost, null),
		new LuaField("CostRewards", get_CostRewards, null),
	};

	/// <summary>
	/// Must be called on a Lua state before scripts use VipActivityRouletteRewardTable.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "VipActivityRouletteRewardTable", typeof(VipActivityRouletteRewardTable), methods, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateVipActivityRouletteRewardTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument to New raises a Lua error; with none, a single new object is pushed.
		if (count == 0)
		{
			VipActivityRouletteRewardTable obj = new VipActivityRouletteRewardTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: VipActivityRouletteRewardTable.New");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Slot 1 is the indexed object. A plain Lua table that does not resolve gets the unknown
	/// member error, and other values such as nil get the index-on-nil error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Groupid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteRewardTable obj = (VipActivityRouletteRewardTable)o;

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
	static int get_IIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteRewardTable obj = (VipActivityRouletteRewardTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IIndex");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Cost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteRewardTable obj = (VipActivityRouletteRewardTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Cost");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Cost on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Cost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CostRewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityRouletteRewardTable obj = (VipActivityRouletteRewardTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name CostRewards");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CostRewards on a nil value");
			}
		}

		// Unlike the other three getters, which use Push, this one sends the value through
		// PushObject.
		LuaScriptMgr.PushObject(L, obj.CostRewards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Exactly one argument, the object itself; disposing pushes no result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipActivityRouletteRewardTable obj = (VipActivityRouletteRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityRouletteRewardTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipActivityRouletteRewardTable obj = (VipActivityRouletteRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityRouletteRewardTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// The stream is passed by reference, so the value pushed next is whatever Serialize left
		// in arg0.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipActivityRouletteRewardTable obj = (VipActivityRouletteRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityRouletteRewardTable");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		// Populates the existing object in place from the stream and returns zero results.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		// Static call taking only a Stream in slot 1; the resulting Dictionary<int, TableBase> is
		// returned to Lua as one object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		Dictionary<int, TableBase> o = VipActivityRouletteRewardTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Any Lua value is accepted here and handed to the class's Converter unchanged.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = VipActivityRouletteRewardTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Static field read by GetClassType; it is initialised when the class is first used, before
	/// any callback can run.
	/// </summary>
	static Type classType = typeof(VipActivityRouletteRewardTable);
}
