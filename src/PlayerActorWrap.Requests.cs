/*
 * Exposes five PlayerActor request methods to Lua scripts as native callbacks. Each wrapper checks
 * the argument count, resolves the PlayerActor at stack index 1, converts the remaining Lua values
 * to the C# parameter types, calls the method and pushes its Int32 result. Each returns 1 so Lua
 * receives exactly one value.
 */
using System;
using LuaInterface;

public partial class PlayerActorWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestLevelUp(IntPtr L)
	{
		// Five stack slots: the actor itself plus four arguments. Lua numbers arrive as doubles,
		// so the Int32 casts below truncate toward zero, e.g. 2.9 becomes 2.
		LuaScriptMgr.CheckArgsCount(L, 5);
		PlayerActor obj = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.List<VirtualItem> arg2 = (System.Collections.Generic.List<VirtualItem>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.List<VirtualItem>));
		System.Int32 arg3 = (System.Int32)LuaScriptMgr.GetNumber(L, 5);
		System.Int32 o = obj.RequestLevelUp(arg0,arg1,arg2,arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestUsePotion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerActor obj = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
		// The value at index 2 is converted into a VirtualItem array before the call.
		VirtualItem[] arg0 = LuaScriptMgr.GetArrayObject<VirtualItem>(L, 2);
		System.Int32 o = obj.RequestUsePotion(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestQualityUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerActor obj = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
		System.Int32 o = obj.RequestQualityUp();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestSkillUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerActor obj = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
		// Same pattern as RequestUsePotion, but the value at index 2 becomes an Int32 array.
		System.Int32[] arg0 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 2);
		System.Int32 o = obj.RequestSkillUp(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestReset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlayerActor obj = (PlayerActor)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerActor");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 o = obj.RequestReset(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	static Type classType = typeof(PlayerActor);
}
