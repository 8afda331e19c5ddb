/*
 * Makes RankChallengeRewardTable rows usable from Lua. Register installs a constructor, a
 * class-type query, the instance method GetReward and the read-only fields RCRId and Reward, with
 * TableBase named as the base type. The field getters take the object from stack slot 1 and raise
 * a Lua error when it is null. GetReward takes the row as self in slot 1 and an index in slot 2.
 */
#pragma warning disable 414
using LuaInterface;

public class RankChallengeRewardTableWrap
{
	static System.Type classType = typeof(RankChallengeRewardTable);
	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "RankChallengeRewardTable", typeof(RankChallengeRewardTable), new LuaMethod[] {
			new LuaMethod("GetReward", GetReward),
			new LuaMethod("New", _CreateRankChallengeRewardTable),
			new LuaMethod("GetClassType", GetClassType),
		}, new LuaField[] {
			new LuaField("RCRId", get_RCRId, null),
			new LuaField("Reward", get_Reward, null),
		}, typeof(TableBase));
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateRankChallengeRewardTable(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			RankChallengeRewardTable obj = new RankChallengeRewardTable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: RankChallengeRewardTable.New");
		}

		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RCRId(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed; a value of some other .NET type makes this cast
		// throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RankChallengeRewardTable obj = (RankChallengeRewardTable)o;

		if (obj == null)
		{
			// The Lua type of slot 1 picks the message: a plain table is reported as an unknown
			// member, and anything else as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RCRId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RCRId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RCRId);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Reward(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		RankChallengeRewardTable obj = (RankChallengeRewardTable)o;

		if (obj == null)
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

		// Reward is pushed with PushArray, so Lua receives it as an array and not as a single
		// wrapped object.
		LuaScriptMgr.PushArray(L, obj.Reward);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetReward(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		RankChallengeRewardTable obj = (RankChallengeRewardTable)LuaScriptMgr.GetNetObjectSelf(L, 1, "RankChallengeRewardTable");
		// The index is truncated to int, so 1.8 becomes 1, before it is passed to GetReward; the
		// ItemData result is then pushed as one object.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData o = obj.GetReward(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
