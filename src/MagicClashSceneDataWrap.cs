using System;
using LuaInterface;

/// <summary>
/// Lua binding for MagicClashSceneData: registers the class as "MagicClashSceneData" on object, with the battle's start
/// and end that the Lua BattleStartEndMgr calls for the magic clash's scene. LuaBinder calls Register.
/// </summary>
public class MagicClashSceneDataWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("RequestMagicClashEnterBattle", new LuaCSFunction(RequestMagicClashEnterBattle)),
			new LuaMethod("RequestMagicClashEndDungeon", new LuaCSFunction(RequestMagicClashEndDungeon)),
		};

		LuaScriptMgr.RegisterLib(L, "MagicClashSceneData", typeof(MagicClashSceneData), regs, new LuaField[0], typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestMagicClashEnterBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MagicClashSceneData obj = (MagicClashSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MagicClashSceneData");
		obj.RequestMagicClashEnterBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestMagicClashEndDungeon(IntPtr L)
	{
		// The object itself and won (1 a win, 0 a loss).
		LuaScriptMgr.CheckArgsCount(L, 2);
		MagicClashSceneData obj = (MagicClashSceneData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MagicClashSceneData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestMagicClashEndDungeon(arg0);
		return 0;
	}
}
