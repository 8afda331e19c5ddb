/*
 * Makes LuaMethodTrans callable from Lua scripts. Register builds one read-only field and a list
 * of named functions and hands them to LuaScriptMgr under the name LuaMethodTrans. Each callback
 * reads its arguments off the Lua stack, with the target object at index 1, and forwards the call
 * to the C# object. It then returns the number of results it pushed back.
 */
using System;
using LuaInterface;
using UnityEngine;

public class LuaMethodTransWrap
{
	/// <summary>
	/// Shared by GetClassType, which pushes this Type object to Lua on each call.
	/// </summary>
	private static Type classType = typeof(LuaMethodTrans);

	public static void Register(IntPtr L)
	{
		// Instance gets a getter but null as its setter, so this entry gives Lua no write access.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetLotteryStatus", GetLotteryStatus),
			new LuaMethod("GetTrainingState", GetTrainingState),
			new LuaMethod("GetActivityLotteryStatus", GetActivityLotteryStatus),
			new LuaMethod("GetMonthCardStatus", GetMonthCardStatus),
			new LuaMethod("GetXiaoWoStatus", GetXiaoWoStatus),
			new LuaMethod("GetArenaEnemyTeamData", GetArenaEnemyTeamData),
			new LuaMethod("GetWorldChatTen", GetWorldChatTen),
			new LuaMethod("New", _CreateLuaMethodTrans),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The last argument names the base type registered for the class.
		LuaScriptMgr.RegisterLib(L, "LuaMethodTrans", typeof(LuaMethodTrans), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method on ahead-of-time compiled
	/// platforms; every callback here carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaMethodTrans(IntPtr L)
	{
		// Counts the values on the Lua stack; LuaMethodTrans:New() passes the table itself as one
		// argument, gives 1 and takes the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LuaMethodTrans obj = new LuaMethodTrans();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LuaMethodTrans.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Reads LuaMethodTrans.Instance on each access rather than caching it in this wrapper.
		LuaScriptMgr.PushObject(L, LuaMethodTrans.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLotteryStatus(IntPtr L)
	{
		// Exactly one argument is required, the object itself, supplied by colon syntax such as
		// obj:GetLotteryStatus().
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaMethodTrans obj = (LuaMethodTrans)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMethodTrans");
		obj.GetLotteryStatus();
		// Returns 0 because nothing is pushed, so the Lua call yields no value.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTrainingState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaMethodTrans obj = (LuaMethodTrans)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMethodTrans");
		obj.GetTrainingState();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActivityLotteryStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaMethodTrans obj = (LuaMethodTrans)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMethodTrans");
		obj.GetActivityLotteryStatus();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMonthCardStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaMethodTrans obj = (LuaMethodTrans)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMethodTrans");
		obj.GetMonthCardStatus();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetXiaoWoStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaMethodTrans obj = (LuaMethodTrans)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMethodTrans");
		obj.GetXiaoWoStatus();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetArenaEnemyTeamData(IntPtr L)
	{
		// Three stack slots: self at 1, a PlayerActor array at 2 and a number at 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaMethodTrans obj = (LuaMethodTrans)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMethodTrans");
		PlayerActor[] arg0 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 2);
		// Lua numbers arrive as doubles, and the cast drops any fraction, so 2.9 becomes 2.
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		FightTeamPrefab o = obj.GetArenaEnemyTeamData(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		// One result, the FightTeamPrefab pushed above.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWorldChatTen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaMethodTrans obj = (LuaMethodTrans)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMethodTrans");
		obj.GetWorldChatTen();
		return 0;
	}
}
