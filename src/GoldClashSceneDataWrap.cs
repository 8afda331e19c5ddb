using System;
using LuaInterface;

/// <summary>
/// Lua binding for GoldClashSceneData: registers the class as "GoldClashSceneData" on object, with the battle's start
/// and end that the Lua BattleStartEndMgr calls for the gold clash's scene. LuaBinder calls Register.
/// </summary>
public class GoldClashSceneDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RequestGoldClashEnterBattle", new LuaCSFunction(RequestGoldClashEnterBattle)),
			new LuaMethod("RequestGoldClashEndDungeon", new LuaCSFunction(RequestGoldClashEndDungeon)),
		};

		LuaScriptMgr.RegisterLib(L, "GoldClashSceneData", typeof(GoldClashSceneData), regs, new LuaField[0], typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGoldClashEnterBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GoldClashSceneData obj = (GoldClashSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GoldClashSceneData");
		obj.RequestGoldClashEnterBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestGoldClashEndDungeon(IntPtr L)
	{
		// The object itself and won (1 a win, 0 a loss).
		LuaScriptMgr.CheckArgsCount(L, 2);
		GoldClashSceneData obj = (GoldClashSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "GoldClashSceneData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestGoldClashEndDungeon(arg0);
		return 0;
	}
}
