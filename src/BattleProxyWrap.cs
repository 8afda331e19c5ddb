using System;
using LuaInterface;

/// <summary>
/// Exposes BattleProxy to Lua as the library "BattleProxy", with the member the Lua BattleStartEndMgr
/// calls (Assets/Lua/BattleStartEndMgr.lua): StartChooseDungeon, which starts the current dungeon, and
/// OnBattleEnd, which settles the battle that ended.
/// </summary>
public class BattleProxyWrap
{
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("StartChooseDungeon", StartChooseDungeon),
		new LuaMethod("OnBattleEnd", OnBattleEnd),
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

	// Lua holds no LogicBattle: the battle that ended is the one BattleSystemNew runs (as BattleShareData reads it).
	// Pushes whether it is settled with the server (an online battle), whose reply then raises ChallengeDungeonGot.
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBattleEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LogicBattle battle = BattleSystemNew.Instance.Battle;
		BattleProxy.OnBattleEnd(battle);
		LuaScriptMgr.Push(L, !battle.IsOfflineBattle);
		return 1;
	}
}
