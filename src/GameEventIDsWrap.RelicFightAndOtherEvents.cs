/*
 * Exposes event ID values from GameEventIDs to Lua scripts as read-only getters. Each static
 * method follows one pattern: Lua calls it through the LuaCSFunction delegate with a state pointer
 * L, the method pushes the current value of one GameEventIDs member onto that state's stack via
 * LuaScriptMgr.Push, and it returns the count of values pushed. The methods share no state and
 * need no call order.
 */
using System;
using LuaInterface;

public partial class GameEventIDsWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native code, so ahead-of-time compiled
	/// runtimes such as IL2CPP can invoke it from Lua; without it, such builds cannot marshal the
	/// call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_PLAYER_DEAD(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_RELIC_FIGHT_BATTLE_PLAYER_DEAD);
		// Returning 1 tells Lua that exactly one value, the pushed ID, is the result; returning 0
		// would leave the Lua caller seeing nil.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_CHAT_SHOW(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_RELIC_FIGHT_BATTLE_CHAT_SHOW);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_PLAYER_REFESH(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_RELIC_FIGHT_BATTLE_PLAYER_REFESH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_WAR_PAGE_REFRESH_EFFECT(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_RELIC_WAR_PAGE_REFRESH_EFFECT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_ME_OR_ENEMY_DEAD(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_RELIC_FIGHT_BATTLE_ME_OR_ENEMY_DEAD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_BUILD_SHOW_OCCUPY_EFFECT(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_RELIC_FIGHT_BATTLE_BUILD_SHOW_OCCUPY_EFFECT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_SHIP_SHOOT_EFFECT(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_RELIC_FIGHT_BATTLE_SHIP_SHOOT_EFFECT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SHARE_FB_RESULT(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_SHARE_FB_RESULT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHECK_SHOUCHONG_OVER(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_CHECK_SHOUCHONG_OVER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_UPGRADE(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_EQUIP_UPGRADE);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SHIP_CAPTAIN_SET(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_SHIP_CAPTAIN_SET);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_ACTIVTTY_KAIFU_FUND(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_GET_ACTIVTTY_KAIFU_FUND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BUY_DRAWCARD_TICKET_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_BUY_DRAWCARD_TICKET_SUCCESS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EG_BINGDING_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_EG_BINGDING_SUCCESS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EMALL_BINGDING_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_EMALL_BINGDING_SUCCESS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_REFRESH_WISH_RED_POINT(IntPtr L)
	{
		LuaScriptMgr.Push(L,GameEventIDs.EID_REFRESH_WISH_RED_POINT);
		return 1;
	}

	/// <summary>
	/// Holds the Type of GameEventIDs, the class whose members these getters read; being static, it
	/// is shared across all parts of this partial class.
	/// </summary>
	static Type classType = typeof(GameEventIDs);
}
