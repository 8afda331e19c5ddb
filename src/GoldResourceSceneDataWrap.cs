using System;
using LuaInterface;

/// <summary>
/// Lua binding for GoldResourceSceneData: registers the class as "GoldResourceSceneData" on object with the two calls
/// the Lua battle start and end make (BattleStartEndMgr.lua: the gold dungeon's start and end requests).
/// </summary>
public class GoldResourceSceneDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RequestGoldResourceEnterBattle", new LuaCSFunction(RequestGoldResourceEnterBattle)),
			new LuaMethod("RequestGoldResourceEndDungeon", new LuaCSFunction(RequestGoldResourceEndDungeon)),
		};

		LuaScriptMgr.RegisterLib(L, "GoldResourceSceneData", typeof(GoldResourceSceneData), regs, new LuaField[0], typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGoldResourceEnterBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GoldResourceSceneData obj = (GoldResourceSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GoldResourceSceneData");
		obj.RequestGoldResourceEnterBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGoldResourceEndDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GoldResourceSceneData obj = (GoldResourceSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GoldResourceSceneData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestGoldResourceEndDungeon(arg0);
		return 0;
	}
}
