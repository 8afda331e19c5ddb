/*
 * Exposes AllianceRewardInfo, a plain C# object, to Lua scripts. Register lists a constructor and
 * a type query as methods, adds five data fields as getter/setter pairs, and registers them under
 * the name AllianceRewardInfo with object as the base type. Getters read the target from stack
 * slot 1 and push one value. Setters read the target from slot 1 and the new value from slot 3,
 * and push nothing. The numeric fields cross as Lua numbers and are converted to int on
 * assignment, while rewards crosses as an ItemData array.
 */
using System;
using LuaInterface;

public class AllianceRewardInfoWrap
{
	/// <summary>
	/// The field names are the exact keys Lua code uses. minRank and maxRank are set independently,
	/// and nothing here checks how the two relate.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", new LuaCSFunction(AllianceRewardInfoWrap._CreateAllianceRewardInfo)),
			new LuaMethod("GetClassType", new LuaCSFunction(AllianceRewardInfoWrap.GetClassType))
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("rewardType", new LuaCSFunction(AllianceRewardInfoWrap.get_rewardType), new LuaCSFunction(AllianceRewardInfoWrap.set_rewardType)),
			new LuaField("rewardId", new LuaCSFunction(AllianceRewardInfoWrap.get_rewardId), new LuaCSFunction(AllianceRewardInfoWrap.set_rewardId)),
			new LuaField("minRank", new LuaCSFunction(AllianceRewardInfoWrap.get_minRank), new LuaCSFunction(AllianceRewardInfoWrap.set_minRank)),
			new LuaField("maxRank", new LuaCSFunction(AllianceRewardInfoWrap.get_maxRank), new LuaCSFunction(AllianceRewardInfoWrap.set_maxRank)),
			new LuaField("rewards", new LuaCSFunction(AllianceRewardInfoWrap.get_rewards), new LuaCSFunction(AllianceRewardInfoWrap.set_rewards))
		};
		LuaScriptMgr.RegisterLib(L, "AllianceRewardInfo", typeof(AllianceRewardInfo), methods, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateAllianceRewardInfo(IntPtr L)
	{
		// New accepts only the zero-argument form, since lua_gettop returns the number of values
		// on the stack. AllianceRewardInfo.New() builds and pushes a fresh instance, while a call
		// with any argument falls through to the error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			AllianceRewardInfo obj = new AllianceRewardInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: AllianceRewardInfo.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, AllianceRewardInfoWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rewardType(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		// A null target raises a Lua error. The message is "unknown member name" when slot 1 is a
		// Lua table and "attempt to index ... on a nil value" otherwise, and every accessor below
		// repeats this guard.
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rewardType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rewardType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, allianceRewardInfo.rewardType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rewardId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rewardId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rewardId on a nil value");
			}
		}
		LuaScriptMgr.Push(L, allianceRewardInfo.rewardId);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_minRank(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name minRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index minRank on a nil value");
			}
		}
		LuaScriptMgr.Push(L, allianceRewardInfo.minRank);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxRank(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxRank on a nil value");
			}
		}
		LuaScriptMgr.Push(L, allianceRewardInfo.maxRank);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rewards(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rewards on a nil value");
			}
		}
		// rewards is an array, so it goes out through PushArray; set_rewards reads it back with
		// GetArrayObject<ItemData>.
		LuaScriptMgr.PushArray(L, allianceRewardInfo.rewards);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rewardType(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rewardType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rewardType on a nil value");
			}
		}
		// GetNumber returns a double, and the cast truncates toward zero, so assigning 3.9 stores
		// 3 and -2.7 stores -2. set_rewardId, set_minRank and set_maxRank convert their values the
		// same way.
		allianceRewardInfo.rewardType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rewardId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rewardId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rewardId on a nil value");
			}
		}
		allianceRewardInfo.rewardId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_minRank(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name minRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index minRank on a nil value");
			}
		}
		allianceRewardInfo.minRank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxRank(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name maxRank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index maxRank on a nil value");
			}
		}
		allianceRewardInfo.maxRank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rewards(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		AllianceRewardInfo allianceRewardInfo = (AllianceRewardInfo)luaObject;
		if (allianceRewardInfo == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rewards");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rewards on a nil value");
			}
		}
		// Slot 3 is read as an ItemData array, and the assignment replaces the field's reference
		// with it.
		allianceRewardInfo.rewards = LuaScriptMgr.GetArrayObject<ItemData>(L, 3);
		return 0;
	}

	/// <summary>
	/// GetClassType returns this cached Type.
	/// </summary>
	private static Type classType = typeof(AllianceRewardInfo);
}
