/*
 * Exposes RankRewardTable to Lua under the same name, with TableBase passed as its base type. The
 * exposed API is a zero-argument New, GetClassType, getters for RID and RewardList, and a
 * GetReward method. The getters read the receiver from stack slot 1, report a Lua error when none
 * is found and push one value. GetReward takes the receiver plus one number and returns an
 * ItemData object.
 */
using System;
using LuaInterface;

public class RankRewardTableWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			
			new LuaMethod("GetReward", GetReward),
			new LuaMethod("New", _CreateRankRewardTable),
			new LuaMethod("GetClassType", GetClassType),
			
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("RID", get_RID, null),
			new LuaField("RewardList", get_RewardList, null),
		};

		LuaScriptMgr.RegisterLib(L, "RankRewardTable", typeof(RankRewardTable), regs, fields, typeof(TableBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRankRewardTable(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			RankRewardTable obj = new RankRewardTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument count other than zero lands here, so RankRewardTable.New(5) raises this
			// error instead of building an object.
			LuaDLL.luaL_error(L, "invalid arguments to method: RankRewardTable.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	static Type classType = typeof(RankRewardTable);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RID(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankRewardTable o = (RankRewardTable)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RID on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.RID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RewardList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		RankRewardTable o = (RankRewardTable)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RewardList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RewardList on a nil value");
			}
		}
		
		// RewardList goes through PushArray, so Lua receives the whole array, whereas GetReward
		// below pushes a single ItemData.
		LuaScriptMgr.PushArray(L, o.RewardList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReward(IntPtr L)
	{
		// Only the form table:GetReward(n) passes: the receiver plus exactly one argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		RankRewardTable obj = (RankRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RankRewardTable");
		// The Lua number is truncated toward zero by the cast, so 2.5 is passed as 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData o = obj.GetReward(arg0);
		// The ItemData result is pushed with PushObject, and the 1 returned tells Lua one value is
		// on the stack.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
