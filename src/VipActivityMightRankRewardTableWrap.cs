/*
 * Exposes VipActivityMightRankRewardTable to Lua through the same callback shape as the other
 * table wrapper, but with five read-only fields. Register binds seven functions and the field
 * getters into a library named after the class. Each callback takes its arguments from the Lua
 * stack at L, forwards them to the table class, and returns the number of values it pushed.
 * Dispose, Serialize and Deserialize need the instance in slot 1 and so are called with self,
 * while Parser and Converter work on a stream or a raw value alone. Register must run before Lua
 * code uses any of these names.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class VipActivityMightRankRewardTableWrap
{
	/// <summary>
	/// Type object pushed by GetClassType.
	/// </summary>
	private static Type classType = typeof(VipActivityMightRankRewardTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateVipActivityMightRankRewardTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only an argument-free New succeeds; any argument leads to luaL_error, and the 0 returned
		// after it means no values were pushed.
		if (count == 0)
		{
			VipActivityMightRankRewardTable obj = new VipActivityMightRankRewardTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: VipActivityMightRankRewardTable.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Groupid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankRewardTable obj = (VipActivityMightRankRewardTable)o;

		// A null here means slot 1 was not a wrapped instance; the Lua type of that slot picks the
		// message, with a table taken as a bad member name and anything else as a nil index.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExtraMightLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankRewardTable obj = (VipActivityMightRankRewardTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExtraMightLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExtraMightLimit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ExtraMightLimit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rankrange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankRewardTable obj = (VipActivityMightRankRewardTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Rankrange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Rankrange on a nil value");
			}
		}

		// Rankrange is pushed with PushObject, the general object path, unlike Groupid and
		// ExtraMightLimit, which use Push.
		LuaScriptMgr.PushObject(L, obj.Rankrange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankRewardTable obj = (VipActivityMightRankRewardTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Rewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Rewards on a nil value");
			}
		}

		// Rewards goes through PushArray, the array path, as ExtraRewards does below.
		LuaScriptMgr.PushArray(L, obj.Rewards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExtraRewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightRankRewardTable obj = (VipActivityMightRankRewardTable)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ExtraRewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ExtraRewards on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, obj.ExtraRewards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// The single allowed argument is the instance itself, fetched with GetNetObjectSelf.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipActivityMightRankRewardTable obj = (VipActivityMightRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityMightRankRewardTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipActivityMightRankRewardTable obj = (VipActivityMightRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityMightRankRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// The stream is passed by ref, so Serialize may swap in another one; pushing arg0
		// afterwards returns whichever stream it ended with.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipActivityMightRankRewardTable obj = (VipActivityMightRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityMightRankRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Deserialize writes into obj from the stream, and the 0 returned means Lua gets no
		// result.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		// Parser is static: the stream in slot 1 is turned into an int-keyed dictionary of
		// TableBase entries and pushed as one object.
		Dictionary<int, TableBase> o = VipActivityMightRankRewardTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Whatever Lua value sits in slot 1 is passed through untyped, and Converter alone
		// interprets it.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = VipActivityMightRankRewardTable.Converter(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Serialize", Serialize),
			new LuaMethod("Deserialize", Deserialize),
			new LuaMethod("Parser", Parser),
			new LuaMethod("Converter", Converter),
			new LuaMethod("New", _CreateVipActivityMightRankRewardTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// All five fields pass null as their setter, so from Lua these members can be read but not
		// assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Groupid", get_Groupid, null),
			new LuaField("ExtraMightLimit", get_ExtraMightLimit, null),
			new LuaField("Rankrange", get_Rankrange, null),
			new LuaField("Rewards", get_Rewards, null),
			new LuaField("ExtraRewards", get_ExtraRewards, null),
		};

		// The library takes the class name as its Lua name and TableBase as its base type.
		LuaScriptMgr.RegisterLib(L, "VipActivityMightRankRewardTable", typeof(VipActivityMightRankRewardTable), regs, fields, typeof(TableBase));
	}
}
