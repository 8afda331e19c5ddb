using System;
using LuaInterface;

/// <summary>
/// Exposes BattleProxy to Lua as the library "BattleProxy", with the member the Lua BattleStartEndMgr
/// calls (Assets/Lua/BattleStartEndMgr.lua): StartChooseDungeon, which starts the current dungeon.
/// </summary>
public class BattleProxyWrap
{
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("StartChooseDungeon", StartChooseDungeon),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "BattleProxy", typeof(BattleProxy), regs, new LuaField[0], null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartChooseDungeon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = BattleProxy.StartChooseDungeon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
