/*
 * Exposes BossRankRewardTable to Lua. Register installs GetReward, GetRank, a zero-argument New,
 * GetClassType and the rank and Reward fields under the library name, with TableBase given as the
 * base type. Each callback finds the target object at Lua stack slot 1, calls into it or reads or
 * writes one of its fields, and returns how many values it pushed. The field getters and setters
 * share a guard that raises a Lua error when slot 1 does not map to a table object.
 */
using System;
using LuaInterface;

public class BossRankRewardTableWrap
{
	/// <summary>
	/// Cached once so that GetClassType pushes this same Type object on each call.
	/// </summary>
	static Type classType = typeof(BossRankRewardTable);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetReward", GetReward),
			new LuaMethod("GetRank", GetRank),
			new LuaMethod("New", _CreateBossRankRewardTable),
			new LuaMethod("GetClassType",GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("rank", get_rank, set_rank),
			new LuaField("Reward", get_Reward, set_Reward),
		};

		// The strings in regs and fields are the member names scripts use, so renaming an entry
		// changes the Lua-side API without touching the C# class.
		LuaScriptMgr.RegisterLib(L, "BossRankRewardTable", typeof(BossRankRewardTable), regs, fields, typeof(TableBase));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateBossRankRewardTable(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a bare call with no arguments builds an object; New with any argument goes to the
		// error branch, so fields cannot be set through the constructor.
		if (count == 0)
		{
			BossRankRewardTable obj = new BossRankRewardTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BossRankRewardTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rank(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossRankRewardTable self = (BossRankRewardTable)obj;
		if (self == null)
		{
			// A plain Lua table in slot 1 means the member was looked up on a value that is not a
			// wrapped object, so it is reported as unknown; nil or any other type gets the
			// nil-index message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rank on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, self.rank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Reward(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossRankRewardTable self = (BossRankRewardTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Reward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Reward on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, self.Reward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rank(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossRankRewardTable self = (BossRankRewardTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rank on a nil value");
			}
		}

		// The new value is read from stack slot 3 and converted by GetNetObject against List<int>.
		self.rank = (System.Collections.Generic.List<System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.Int32>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Reward(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		BossRankRewardTable self = (BossRankRewardTable)obj;
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Reward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Reward on a nil value");
			}
		}

		self.Reward = LuaScriptMgr.GetArrayObject<ItemData>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReward(IntPtr L)
	{
		// Exactly two stack values are expected: the table object and one number.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BossRankRewardTable obj = (BossRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "BossRankRewardTable");
		// The Lua number is cast to Int32, which truncates toward zero: 2.7 becomes 2 and -1.5
		// becomes -1.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		ItemData o = obj.GetReward(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BossRankRewardTable obj = (BossRankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "BossRankRewardTable");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.GetRank(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
