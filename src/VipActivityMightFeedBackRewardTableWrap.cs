/*
 * Exposes VipActivityMightFeedBackRewardTable to Lua. Register builds a library under that name
 * with seven functions and two read-only fields. Each callback reads its arguments from the Lua
 * stack at L, calls the matching member of the table class, and pushes any result back. Instance
 * callbacks expect the object in stack slot 1, so Lua must call them with the object as self;
 * Parser and Converter are static and take only their input. Register must run on a state before
 * Lua code can reach any of these functions.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class VipActivityMightFeedBackRewardTableWrap
{
	/// <summary>
	/// Type object that GetClassType hands back to Lua.
	/// </summary>
	private static Type classType = typeof(VipActivityMightFeedBackRewardTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateVipActivityMightFeedBackRewardTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Backs the Lua New call, which builds an object only when called with no arguments; a
		// call such as New(5) leaves a stack count of 1 and reaches the error below.
		if (count == 0)
		{
			VipActivityMightFeedBackRewardTable obj = new VipActivityMightFeedBackRewardTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: VipActivityMightFeedBackRewardTable.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MightLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightFeedBackRewardTable obj = (VipActivityMightFeedBackRewardTable)o;

		// A null object means slot 1 held no wrapped instance: a plain Lua table there is reported
		// as an unknown member, and any other value as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MightLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MightLimit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MightLimit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rewards(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipActivityMightFeedBackRewardTable obj = (VipActivityMightFeedBackRewardTable)o;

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

		// Rewards goes out through PushArray, the array path, while MightLimit above uses plain
		// Push.
		LuaScriptMgr.PushArray(L, obj.Rewards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Exactly one argument is allowed, the instance passed as self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipActivityMightFeedBackRewardTable obj = (VipActivityMightFeedBackRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityMightFeedBackRewardTable");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipActivityMightFeedBackRewardTable obj = (VipActivityMightFeedBackRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityMightFeedBackRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Serialize takes the stream by ref and may replace it, so the stream left in arg0
		// afterwards is pushed back as the single Lua result.
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipActivityMightFeedBackRewardTable obj = (VipActivityMightFeedBackRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipActivityMightFeedBackRewardTable");
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.Stream));
		// Deserialize loads obj from the stream, and nothing is returned to Lua, hence 0.
		obj.Deserialize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Parser(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		// Static call with no self: the whole stream becomes a dictionary keyed by int, which is
		// pushed to Lua as one object.
		Dictionary<int, TableBase> o = VipActivityMightFeedBackRewardTable.Parser(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Converter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject takes the Lua value in whatever form it has, and Converter decides how to
		// read it.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		Dictionary<int, TableBase> o = VipActivityMightFeedBackRewardTable.Converter(arg0);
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
			new LuaMethod("New", _CreateVipActivityMightFeedBackRewardTable),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field gets a null setter, so Lua can read MightLimit and Rewards but cannot assign
		// them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("MightLimit", get_MightLimit, null),
			new LuaField("Rewards", get_Rewards, null),
		};

		// TableBase is passed as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "VipActivityMightFeedBackRewardTable", typeof(VipActivityMightFeedBackRewardTable), regs, fields, typeof(TableBase));
	}
}
