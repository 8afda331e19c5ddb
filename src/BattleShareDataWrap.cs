/*
 * Exposes the static BattleShareData API to Lua scripts as a global library named
 * "BattleShareData". Register installs two tables at once: regs, which binds Lua-visible method
 * names to the callbacks below, and fields, which binds property names to getter and optional
 * setter callbacks. Each callback follows the same path: read arguments off the Lua stack, convert
 * them to C# types, call the matching static member, push any result, and return how many values
 * it pushed. Overloaded members are told apart by argument count and, in some cases, by CheckTypes
 * on the first arguments. The wrapper holds no per-call state, and Lua scripts cannot construct
 * instances through it.
 */
using System;
using LuaInterface;

public class BattleShareDataWrap
{
	/// <summary>
	/// Cached once and handed back by GetClassType, so Lua receives the reflection Type of
	/// BattleShareData without a typeof lookup on every call.
	/// </summary>
	private static readonly Type classType = typeof(BattleShareData);

	/// <summary>
	/// The attribute lets a static method be passed to native Lua as a function pointer under
	/// ahead-of-time compilation, which is why every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateBattleShareData(IntPtr L)
	{
		// This is bound to the name "New" in regs, so any attempt from Lua to construct
		// BattleShareData raises a Lua error instead of producing an object. The return statement
		// only satisfies the C# signature.
		LuaDLL.luaL_error(L, "BattleShareData class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// A Lua C function returns the number of results it left on the stack, so pushing the Type
		// and returning 1 gives Lua exactly one value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Each entry pairs the name Lua scripts call with its callback. Renaming a string here breaks
	/// the scripts that use it, even though the C# still compiles. Besides the wrapped static
	/// methods, the table also carries New, which refuses construction, and GetClassType.
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetRelicFightMgr", GetRelicFightMgr),
		new LuaMethod("RelicRecalculateCurrentStage", RelicRecalculateCurrentStage),
		new LuaMethod("RelicRecalculateNextStage", RelicRecalculateNextStage),
		new LuaMethod("RelicIsRelicFightStart", RelicIsRelicFightStart),
		new LuaMethod("RelicOpenRlicsStartPage", RelicOpenRlicsStartPage),
		new LuaMethod("RelicFinalOneHour", RelicFinalOneHour),
		new LuaMethod("RelicCurrentStageInfo", RelicCurrentStageInfo),
		new LuaMethod("RelicNextStageInfo", RelicNextStageInfo),
		new LuaMethod("RelicIsWarEnd", RelicIsWarEnd),
		new LuaMethod("NotifyScriptDoing", NotifyScriptDoing),
		new LuaMethod("LoadAndStart", LoadAndStart),
		new LuaMethod("CompareActorAttr", CompareActorAttr),
		new LuaMethod("LockAutoMode", LockAutoMode),
		new LuaMethod("UnlockAutoMode", UnlockAutoMode),
		new LuaMethod("QuitBattleByLua", QuitBattleByLua),
		new LuaMethod("QuitBattle", QuitBattle),
		new LuaMethod("SimpleQuitBattle", SimpleQuitBattle),
		new LuaMethod("ShutdownBattle", ShutdownBattle),
		new LuaMethod("SetSkillPanelsEnable", SetSkillPanelsEnable),
		new LuaMethod("PreloadAnimation", PreloadAnimation),
		new LuaMethod("SetGlobalAiEnable", SetGlobalAiEnable),
		new LuaMethod("PerformDialog", PerformDialog),
		new LuaMethod("ForceAllFighterIdle", ForceAllFighterIdle),
		new LuaMethod("ForceFighterCastSkill", ForceFighterCastSkill),
		new LuaMethod("SetFighterUndead", SetFighterUndead),
		new LuaMethod("SetFighterUndeadByIdx", SetFighterUndeadByIdx),
		new LuaMethod("SetFighterFixLife", SetFighterFixLife),
		new LuaMethod("SetFighterFixMana", SetFighterFixMana),
		new LuaMethod("SetFighterFixRage", SetFighterFixRage),
		new LuaMethod("IsFighterDoingSkill", IsFighterDoingSkill),
		new LuaMethod("DoAnimation", DoAnimation),
		new LuaMethod("IsDoingAnimation", IsDoingAnimation),
		new LuaMethod("GetFighterLife", GetFighterLife),
		new LuaMethod("SetFighterLife", SetFighterLife),
		new LuaMethod("SetFighterMana", SetFighterMana),
		new LuaMethod("SetFighterRage", SetFighterRage),
		new LuaMethod("GetFighterLifeByIdx", GetFighterLifeByIdx),
		new LuaMethod("SetFighterLifeByIdx", SetFighterLifeByIdx),
		new LuaMethod("CheckLastRightFighterLifePercent", CheckLastRightFighterLifePercent),
		new LuaMethod("PauseBattle", PauseBattle),
		new LuaMethod("SimulateBattle", SimulateBattle),
		new LuaMethod("SimulateAndShowStatistics", SimulateAndShowStatistics),
		new LuaMethod("SimulateAndSaveStatistics", SimulateAndSaveStatistics),
		new LuaMethod("ClearLastSaveStatistics", ClearLastSaveStatistics),
		new LuaMethod("ReplayBattle", ReplayBattle),
		new LuaMethod("PlayBattle", PlayBattle),
		new LuaMethod("PlayAutoBattle", PlayAutoBattle),
		new LuaMethod("ShowBattle", ShowBattle),
		new LuaMethod("CloseShowBattle", CloseShowBattle),
		new LuaMethod("GetLastVerifyRecordsWithTeamCode", GetLastVerifyRecordsWithTeamCode),
		new LuaMethod("ParseNpcTeamActors", ParseNpcTeamActors),
		new LuaMethod("IsBattleRecordWin", IsBattleRecordWin),
		new LuaMethod("New", _CreateBattleShareData),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry gives a getter and a setter, and a null setter makes that field read-only from
	/// Lua. Only four fields are writable: isRelicBattle, ForceSimpleEnd, ForceSkipFirstBattle and
	/// DisableWaitFighterReadyOnWin. They are all booleans, and each setter reads its new value
	/// from stack index 3.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("isRelicBattle", get_isRelicBattle, set_isRelicBattle),
		new LuaField("battle_scene_entry", get_battle_scene_entry, null),
		new LuaField("sea_battle_scene_entry", get_sea_battle_scene_entry, null),
		new LuaField("battle_quit_lua_statement", get_battle_quit_lua_statement, null),
		new LuaField("ForceSimpleEnd", get_ForceSimpleEnd, set_ForceSimpleEnd),
		new LuaField("ForceSkipFirstBattle", get_ForceSkipFirstBattle, set_ForceSkipFirstBattle),
		new LuaField("IsDoingScript", get_IsDoingScript, null),
		new LuaField("IsDoingDialog", get_IsDoingDialog, null),
		new LuaField("IsInBattle", get_IsInBattle, null),
		new LuaField("IsFighting", get_IsFighting, null),
		new LuaField("BattleRealCamera", get_BattleRealCamera, null),
		new LuaField("BattleCameraGo", get_BattleCameraGo, null),
		new LuaField("FighterCount", get_FighterCount, null),
		new LuaField("LeftFighterCount", get_LeftFighterCount, null),
		new LuaField("RightFighterCount", get_RightFighterCount, null),
		new LuaField("DisableWaitFighterReadyOnWin", get_DisableWaitFighterReadyOnWin, set_DisableWaitFighterReadyOnWin),
		new LuaField("DungeonType", get_DungeonType, null),
		new LuaField("BattleDungeon", get_BattleDungeon, null),
		new LuaField("LeftActors", get_LeftActors, null),
		new LuaField("LeftPlayerName", get_LeftPlayerName, null),
		new LuaField("RightPlayerName", get_RightPlayerName, null),
		new LuaField("RightActors", get_RightActors, null),
	};

	public static void Register(IntPtr L)
	{
		// Nothing named "BattleShareData" exists in a given Lua state until this runs. The method
		// table and the field table are installed together.
		LuaScriptMgr.RegisterLib(L, "BattleShareData", typeof(BattleShareData), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isRelicBattle(IntPtr L)
	{
		// Every getter reads the static member at the moment Lua accesses the field. Lua therefore
		// always sees the current value rather than a copy taken when Register ran.
		LuaScriptMgr.Push(L, BattleShareData.isRelicBattle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_scene_entry(IntPtr L)
	{
		// The entry fields are registered without setters, so Lua can read them but cannot
		// reassign them through this wrapper.
		LuaScriptMgr.Push(L, BattleShareData.battle_scene_entry);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sea_battle_scene_entry(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.sea_battle_scene_entry);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_quit_lua_statement(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.battle_quit_lua_statement);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ForceSimpleEnd(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.ForceSimpleEnd);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ForceSkipFirstBattle(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.ForceSkipFirstBattle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDoingScript(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.IsDoingScript);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDoingDialog(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.IsDoingDialog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsInBattle(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.IsInBattle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFighting(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.IsFighting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleRealCamera(IntPtr L)
	{
		// Camera values use the plain Push overload like the other scalar getters. Only
		// BattleDungeon and the actor arrays use the specialised PushObject and PushArray calls.
		LuaScriptMgr.Push(L, BattleShareData.BattleRealCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleCameraGo(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.BattleCameraGo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FighterCount(IntPtr L)
	{
		// FighterCount, LeftFighterCount and RightFighterCount are read-only in Lua. Counts can
		// only change through the C# side of BattleShareData.
		LuaScriptMgr.Push(L, BattleShareData.FighterCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftFighterCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.LeftFighterCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightFighterCount(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.RightFighterCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisableWaitFighterReadyOnWin(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.DisableWaitFighterReadyOnWin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DungeonType(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.DungeonType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleDungeon(IntPtr L)
	{
		// BattleDungeon is pushed with PushObject rather than Push, so Lua receives it as a
		// wrapped object reference.
		LuaScriptMgr.PushObject(L, BattleShareData.BattleDungeon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftActors(IntPtr L)
	{
		// LeftActors and RightActors go through PushArray, the array-specific push. Lua receives
		// the PlayerActor array as an array value, not as a single object.
		LuaScriptMgr.PushArray(L, BattleShareData.LeftActors);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftPlayerName(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.LeftPlayerName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightPlayerName(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleShareData.RightPlayerName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightActors(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, BattleShareData.RightActors);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isRelicBattle(IntPtr L)
	{
		// A field assignment from Lua arrives as table, key, value, so the new boolean sits at
		// stack index 3 rather than index 1.
		BattleShareData.isRelicBattle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ForceSimpleEnd(IntPtr L)
	{
		// This is the same index-3 rule as the other setters. Nothing is pushed back, so the
		// callback returns 0.
		BattleShareData.ForceSimpleEnd = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ForceSkipFirstBattle(IntPtr L)
	{
		BattleShareData.ForceSkipFirstBattle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DisableWaitFighterReadyOnWin(IntPtr L)
	{
		BattleShareData.DisableWaitFighterReadyOnWin = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRelicFightMgr(IntPtr L)
	{
		// Zero-argument members check the argument count first, so a call that passes extra
		// arguments is rejected before BattleShareData is touched.
		LuaScriptMgr.CheckArgsCount(L, 0);
		RelicFightMgr o = BattleShareData.GetRelicFightMgr();
		// The manager is pushed with PushObject, so Lua gets an object handle it can call further
		// methods on.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelicRecalculateCurrentStage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The boolean result of the recalculation is pushed back, letting the script branch on it
		// in the same call.
		bool o = BattleShareData.RelicRecalculateCurrentStage();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelicRecalculateNextStage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = BattleShareData.RelicRecalculateNextStage();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelicIsRelicFightStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = BattleShareData.RelicIsRelicFightStart();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelicOpenRlicsStartPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This call has no result, so nothing is pushed and the callback returns 0.
		BattleShareData.RelicOpenRlicsStartPage();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelicFinalOneHour(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The string result is pushed as a Lua string. One value is returned.
		string o = BattleShareData.RelicFinalOneHour();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelicCurrentStageInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The WarSettingTable is pushed as an object. RelicNextStageInfo below follows the
		// identical path for the next stage.
		WarSettingTable o = BattleShareData.RelicCurrentStageInfo();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelicNextStageInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		WarSettingTable o = BattleShareData.RelicNextStageInfo();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RelicIsWarEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = BattleShareData.RelicIsWarEnd();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NotifyScriptDoing(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The single boolean argument is read from index 1. Method arguments start at index 1,
		// unlike field setters, which read from index 3.
		bool isDoing = LuaScriptMgr.GetBoolean(L, 1);
		BattleShareData.NotifyScriptDoing(isDoing);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAndStart(IntPtr L)
	{
		// Overloads are tried from top to bottom, and the first branch whose count and types match
		// wins. With one argument, a LogicBattleStartInfo is tested before a string. With two, two
		// ints are tested before JSONObject plus int[], and before SceneItem plus DungeonItem. For
		// example, LoadAndStart(12, 3) from Lua has count 2 and both arguments are numbers, so it
		// reaches LoadAndStart(12, 3).
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			BattleShareData.LoadAndStart();
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LogicBattleStartInfo)))
		{
			// CheckTypes has already confirmed the type, so the object from GetLuaObject is cast
			// directly to LogicBattleStartInfo.
			LogicBattleStartInfo arg0 = (LogicBattleStartInfo)LuaScriptMgr.GetLuaObject(L, 1);
			BattleShareData.LoadAndStart(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			BattleShareData.LoadAndStart(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(int)))
		{
			// lua_tonumber yields a double, and the C# cast truncates toward zero, so passing 2.7
			// reaches LoadAndStart as 2.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			BattleShareData.LoadAndStart(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(int[])))
		{
			JSONObject arg0 = (JSONObject)LuaScriptMgr.GetLuaObject(L, 1);
			// The second argument is converted from a Lua array of numbers into an int[] before
			// the JSON overload is called.
			int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			BattleShareData.LoadAndStart(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SceneItem), typeof(DungeonItem)))
		{
			SceneItem arg0 = (SceneItem)LuaScriptMgr.GetLuaObject(L, 1);
			DungeonItem arg1 = (DungeonItem)LuaScriptMgr.GetLuaObject(L, 2);
			BattleShareData.LoadAndStart(arg0, arg1);
			return 0;
		}
		else if (count == 3)
		{
			// The three-argument form has no CheckTypes guard. Any call with three arguments is
			// read as number, number, boolean.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			BattleShareData.LoadAndStart(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// This is reached for any other shape, such as four arguments or a single argument
			// that is neither a LogicBattleStartInfo nor a string.
			LuaDLL.luaL_error(L, "invalid arguments to method: BattleShareData.LoadAndStart");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CompareActorAttr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObject is given the expected type, so both actors are fetched as PlayerActor
		// before the comparison result is pushed.
		PlayerActor arg0 = (PlayerActor)LuaScriptMgr.GetNetObject(L, 1, typeof(PlayerActor));
		PlayerActor arg1 = (PlayerActor)LuaScriptMgr.GetNetObject(L, 2, typeof(PlayerActor));
		bool o = BattleShareData.CompareActorAttr(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LockAutoMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool run = LuaScriptMgr.GetBoolean(L, 1);
		// The boolean argument is forwarded as-is. UnlockAutoMode below uses the same one-boolean
		// layout.
		BattleShareData.LockAutoMode(run);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnlockAutoMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool run = LuaScriptMgr.GetBoolean(L, 1);
		BattleShareData.UnlockAutoMode(run);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QuitBattleByLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		BattleShareData.QuitBattleByLua();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QuitBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is truncated to int before QuitBattle receives it, so 1.9 arrives as 1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		BattleShareData.QuitBattle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SimpleQuitBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		BattleShareData.SimpleQuitBattle();
		return 0;
	}

	/// <summary>
	/// 强制关闭战斗窗口
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShutdownBattle(IntPtr L)
	{
		// This takes no arguments, and the check rejects any call that passes some.
		LuaScriptMgr.CheckArgsCount(L, 0);
		BattleShareData.ShutdownBattle();
		return 0;
	}

	/// <summary>
	/// 设置战斗界面技能按钮启用状态
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillPanelsEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The enable flag is taken from the first argument and passed straight through.
		bool enable = LuaScriptMgr.GetBoolean(L, 1);
		BattleShareData.SetSkillPanelsEnable(enable);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PreloadAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The animation name is read with GetLuaString. DoAnimation below reads its single
		// argument the same way.
		string animName = LuaScriptMgr.GetLuaString(L, 1);
		BattleShareData.PreloadAnimation(animName);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGlobalAiEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool isEnable = LuaScriptMgr.GetBoolean(L, 1);
		BattleShareData.SetGlobalAiEnable(isEnable);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PerformDialog(IntPtr L)
	{
		// PerformDialog is selected by argument count alone. One argument calls the plain form,
		// three call the form with a table and a callback, and any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			BattleShareData.PerformDialog(arg0);
			return 0;
		}
		else if (count == 3)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			// The second argument is read as a LuaTable reference and handed over without
			// conversion.
			LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
			LuaDialogCallback arg2 = null;
			// The callback may arrive either as a plain Lua function or as an existing
			// LuaDialogCallback delegate object. The Lua type of argument 3 decides which path
			// builds arg2.
			LuaTypes funcType = LuaDLL.lua_type(L, 3);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				// A non-function third argument is fetched as an existing C# LuaDialogCallback
				// through GetNetObject, with no wrapping.
				arg2 = (LuaDialogCallback)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaDialogCallback));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// A Lua function is wrapped in a delegate that captures both L and func. Whenever
				// BattleShareData invokes the callback later, it pushes both parameters onto that
				// same Lua state and calls the function with two arguments.
				arg2 = (param0, param1) =>
				{
					// The mark returned by BeginPCall is passed to both PCall and EndPCall, so the
					// two pushed parameters and the call are bracketed against the same stack
					// position.
					int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
					LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
			}

			BattleShareData.PerformDialog(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BattleShareData.PerformDialog");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForceAllFighterIdle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments. It pushes nothing and returns 0.
		BattleShareData.ForceAllFighterIdle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForceFighterCastSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The three Lua numbers are truncated to ints in order and passed positionally to
		// ForceFighterCastSkill.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		BattleShareData.ForceFighterCastSkill(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterUndead(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The undead, fix-life, fix-mana and fix-rage setters share one layout: a camp index, a
		// fighter index, then a boolean flag.
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		bool isUndead = LuaScriptMgr.GetBoolean(L, 3);
		BattleShareData.SetFighterUndead(campIdx, fighterIdx, isUndead);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterUndeadByIdx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		bool isUndead = LuaScriptMgr.GetBoolean(L, 3);
		BattleShareData.SetFighterUndeadByIdx(campIdx, fighterIdx, isUndead);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterFixLife(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		bool isFix = LuaScriptMgr.GetBoolean(L, 3);
		BattleShareData.SetFighterFixLife(campIdx, fighterIdx, isFix);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterFixMana(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		bool isFix = LuaScriptMgr.GetBoolean(L, 3);
		BattleShareData.SetFighterFixMana(campIdx, fighterIdx, isFix);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterFixRage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		bool isFix = LuaScriptMgr.GetBoolean(L, 3);
		BattleShareData.SetFighterFixRage(campIdx, fighterIdx, isFix);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsFighterDoingSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		// The third number is read as a skill id. The resulting boolean is pushed, so this returns
		// 1, unlike the setters.
		int skillId = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = BattleShareData.IsFighterDoingSkill(campIdx, fighterIdx, skillId);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string animName = LuaScriptMgr.GetLuaString(L, 1);
		// The GameObject returned by DoAnimation is pushed back, and it can later be passed to
		// IsDoingAnimation.
		UnityEngine.GameObject o = BattleShareData.DoAnimation(animName);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDoingAnimation(IntPtr L)
	{
		// With one argument, a GameObject is tested before an Animator array. A value that matches
		// neither, or any other count, raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			bool o = BattleShareData.IsDoingAnimation(go);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Animator[])))
		{
			// The Lua array is converted element by element into an Animator[] before the check
			// runs.
			UnityEngine.Animator[] animators = LuaScriptMgr.GetArrayObject<UnityEngine.Animator>(L, 1);
			bool o = BattleShareData.IsDoingAnimation(animators);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BattleShareData.IsDoingAnimation");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFighterLife(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		// The second argument is named fighterSid here and fighterIdx in the ByIdx variants. Both
		// are read as ints the same way, and how they select a fighter is decided inside
		// BattleShareData.
		int fighterSid = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = BattleShareData.GetFighterLife(campIdx, fighterSid);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterLife(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterSid = (int)LuaScriptMgr.GetNumber(L, 2);
		// The new life value is truncated to int like the two indices. SetFighterMana and
		// SetFighterRage follow the same three-number layout.
		int life = (int)LuaScriptMgr.GetNumber(L, 3);
		BattleShareData.SetFighterLife(campIdx, fighterSid, life);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterMana(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterSid = (int)LuaScriptMgr.GetNumber(L, 2);
		int mana = (int)LuaScriptMgr.GetNumber(L, 3);
		BattleShareData.SetFighterMana(campIdx, fighterSid, mana);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterRage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterSid = (int)LuaScriptMgr.GetNumber(L, 2);
		int rage = (int)LuaScriptMgr.GetNumber(L, 3);
		BattleShareData.SetFighterRage(campIdx, fighterSid, rage);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFighterLifeByIdx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		// The ByIdx getter pushes the int life value and returns one result, just like
		// GetFighterLife.
		int o = BattleShareData.GetFighterLifeByIdx(campIdx, fighterIdx);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterLifeByIdx(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		int campIdx = (int)LuaScriptMgr.GetNumber(L, 1);
		int fighterIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		int life = (int)LuaScriptMgr.GetNumber(L, 3);
		BattleShareData.SetFighterLifeByIdx(campIdx, fighterIdx, life);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckLastRightFighterLifePercent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua double is narrowed to float, and a value such as 0.25 is forwarded unchanged.
		// The boolean result is then pushed.
		float percent = (float)LuaScriptMgr.GetNumber(L, 1);
		bool o = BattleShareData.CheckLastRightFighterLifePercent(percent);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// One boolean decides the paused state. Nothing is returned to Lua.
		bool isPaused = LuaScriptMgr.GetBoolean(L, 1);
		BattleShareData.PauseBattle(isPaused);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SimulateBattle(IntPtr L)
	{
		// SimulateBattle is chosen by count alone: 6, 7 or 8 arguments. The first six arguments
		// always share one layout: two ints, two PlayerActor arrays, then two ints. The longer
		// forms append one or two more ints, so a seven-argument call reaches the overload with
		// arg6 set from position 7.
		int count = LuaDLL.lua_gettop(L);

		if (count == 6)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			// Positions 3 and 4 must hold arrays of PlayerActor. Each one is converted into a C#
			// array before the simulation is called.
			PlayerActor[] arg2 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 3);
			PlayerActor[] arg3 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 4);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			JSONObject o = BattleShareData.SimulateBattle(arg0, arg1, arg2, arg3, arg4, arg5);
			// The JSONObject result is pushed as an object and becomes the single return value.
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 7)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			PlayerActor[] arg2 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 3);
			PlayerActor[] arg3 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 4);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
			JSONObject o = BattleShareData.SimulateBattle(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 8)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			PlayerActor[] arg2 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 3);
			PlayerActor[] arg3 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 4);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
			int arg7 = (int)LuaScriptMgr.GetNumber(L, 8);
			JSONObject o = BattleShareData.SimulateBattle(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BattleShareData.SimulateBattle");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SimulateAndShowStatistics(IntPtr L)
	{
		// The three-argument form takes a ProtoBattleDetail plus two ints. In the nine-argument
		// form three leading ints come first, so the actor arrays shift to positions 4 and 5.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			ProtoBattleDetail arg0 = (ProtoBattleDetail)LuaScriptMgr.GetNetObject(L, 1, typeof(ProtoBattleDetail));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			BattleShareData.SimulateAndShowStatistics(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 9)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			PlayerActor[] arg3 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 4);
			PlayerActor[] arg4 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
			int arg7 = (int)LuaScriptMgr.GetNumber(L, 8);
			int arg8 = (int)LuaScriptMgr.GetNumber(L, 9);
			BattleShareData.SimulateAndShowStatistics(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BattleShareData.SimulateAndShowStatistics");
			return 0;
		}
	}

	/// <summary>
	/// 模拟战斗并保存统计
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SimulateAndSaveStatistics(IntPtr L)
	{
		// This uses the same eight-argument layout as the eight-argument SimulateBattle, but the
		// statistics are kept by BattleShareData and nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 8);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		PlayerActor[] arg2 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 3);
		PlayerActor[] arg3 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 4);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
		int arg7 = (int)LuaScriptMgr.GetNumber(L, 8);
		BattleShareData.SimulateAndSaveStatistics(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		return 0;
	}

	/// <summary>
	/// 清楚上次统计存储
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearLastSaveStatistics(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments and returns nothing. The statistics it clears belong to
		// BattleShareData, not to this wrapper.
		BattleShareData.ClearLastSaveStatistics();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReplayBattle(IntPtr L)
	{
		// With one argument, a LogicBattleRecorder is tested before a JSONObject. The two- and
		// four-argument forms skip CheckTypes and fetch the record with GetNetObject. Both start
		// with the JSON record and a boolean, and the four-argument form adds two strings at
		// positions 3 and 4.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LogicBattleRecorder)))
		{
			LogicBattleRecorder arg0 = (LogicBattleRecorder)LuaScriptMgr.GetLuaObject(L, 1);
			BattleShareData.ReplayBattle(arg0);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject)))
		{
			JSONObject arg0 = (JSONObject)LuaScriptMgr.GetLuaObject(L, 1);
			BattleShareData.ReplayBattle(arg0);
			return 0;
		}
		else if (count == 2)
		{
			JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			BattleShareData.ReplayBattle(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			string arg2 = LuaScriptMgr.GetLuaString(L, 3);
			string arg3 = LuaScriptMgr.GetLuaString(L, 4);
			BattleShareData.ReplayBattle(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: BattleShareData.ReplayBattle");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayBattle(IntPtr L)
	{
		// This takes exactly seven arguments. Unlike the simulation calls, it carries one
		// PlayerActor array at position 3 and an int array at position 5, followed by two
		// booleans.
		LuaScriptMgr.CheckArgsCount(L, 7);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		PlayerActor[] arg2 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 3);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		int[] arg4 = LuaScriptMgr.GetArrayNumber<int>(L, 5);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 6);
		bool arg6 = LuaScriptMgr.GetBoolean(L, 7);
		BattleShareData.PlayBattle(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAutoBattle(IntPtr L)
	{
		// PlayAutoBattle is chosen by argument count only: 3, 7, 10, 11, 12 or 15. Each count maps
		// to exactly one overload, with no type checks. For example, an 11-argument call reads
		// ints at positions 8 and 9 and strings at 10 and 11, while a 10-argument call reads int
		// arrays at 8 and 9 and a boolean at 10.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			ProtoBattleDetail arg0 = (ProtoBattleDetail)LuaScriptMgr.GetNetObject(L, 1, typeof(ProtoBattleDetail));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			BattleShareData.PlayAutoBattle(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 7)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			// In the seven-argument form, positions 4 and 5 are fetched as JSONObject instead of
			// actor arrays, followed by two strings.
			JSONObject arg3 = (JSONObject)LuaScriptMgr.GetNetObject(L, 4, typeof(JSONObject));
			JSONObject arg4 = (JSONObject)LuaScriptMgr.GetNetObject(L, 5, typeof(JSONObject));
			string arg5 = LuaScriptMgr.GetLuaString(L, 6);
			string arg6 = LuaScriptMgr.GetLuaString(L, 7);
			BattleShareData.PlayAutoBattle(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		else if (count == 10)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			PlayerActor[] arg3 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 4);
			PlayerActor[] arg4 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
			int[] arg7 = LuaScriptMgr.GetArrayNumber<int>(L, 8);
			int[] arg8 = LuaScriptMgr.GetArrayNumber<int>(L, 9);
			bool arg9 = LuaScriptMgr.GetBoolean(L, 10);
			BattleShareData.PlayAutoBattle(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
			return 0;
		}
		else if (count == 11)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			PlayerActor[] arg3 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 4);
			PlayerActor[] arg4 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
			int arg7 = (int)LuaScriptMgr.GetNumber(L, 8);
			int arg8 = (int)LuaScriptMgr.GetNumber(L, 9);
			string arg9 = LuaScriptMgr.GetLuaString(L, 10);
			string arg10 = LuaScriptMgr.GetLuaString(L, 11);
			BattleShareData.PlayAutoBattle(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10);
			return 0;
		}
		else if (count == 12)
		{
			// The twelve-argument form is the ten-argument layout with two strings appended at
			// positions 11 and 12.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			PlayerActor[] arg3 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 4);
			PlayerActor[] arg4 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
			int[] arg7 = LuaScriptMgr.GetArrayNumber<int>(L, 8);
			int[] arg8 = LuaScriptMgr.GetArrayNumber<int>(L, 9);
			bool arg9 = LuaScriptMgr.GetBoolean(L, 10);
			string arg10 = LuaScriptMgr.GetLuaString(L, 11);
			string arg11 = LuaScriptMgr.GetLuaString(L, 12);
			BattleShareData.PlayAutoBattle(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11);
			return 0;
		}
		else if (count == 15)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			PlayerActor[] arg3 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 4);
			PlayerActor[] arg4 = LuaScriptMgr.GetArrayObject<PlayerActor>(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 7);
			int[] arg7 = LuaScriptMgr.GetArrayNumber<int>(L, 8);
			int[] arg8 = LuaScriptMgr.GetArrayNumber<int>(L, 9);
			bool arg9 = LuaScriptMgr.GetBoolean(L, 10);
			// The fifteen-argument form extends the ten-argument layout with two ints, a boolean,
			// and then two strings at positions 14 and 15.
			int arg10 = (int)LuaScriptMgr.GetNumber(L, 11);
			int arg11 = (int)LuaScriptMgr.GetNumber(L, 12);
			bool arg12 = LuaScriptMgr.GetBoolean(L, 13);
			string arg13 = LuaScriptMgr.GetLuaString(L, 14);
			string arg14 = LuaScriptMgr.GetLuaString(L, 15);
			BattleShareData.PlayAutoBattle(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14);
			return 0;
		}
		else
		{
			// This is reached for any count not listed above, for example 4 or 9 arguments.
			LuaDLL.luaL_error(L, "invalid arguments to method: BattleShareData.PlayAutoBattle");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both arguments are fetched as typed objects. The start info comes first and the display
		// options second.
		LogicBattleStartInfo arg0 = (LogicBattleStartInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(LogicBattleStartInfo));
		ShowBattleOption arg1 = (ShowBattleOption)LuaScriptMgr.GetNetObject(L, 2, typeof(ShowBattleOption));
		BattleShareData.ShowBattle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseShowBattle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// This takes no arguments. ShowBattle above is the call it pairs with by name.
		BattleShareData.CloseShowBattle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLastVerifyRecordsWithTeamCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The JSONObject is pushed as an object, so Lua receives a handle it can pass back into
		// calls such as ReplayBattle.
		JSONObject o = BattleShareData.GetLastVerifyRecordsWithTeamCode();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseNpcTeamActors(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		PlayerActor[] o = BattleShareData.ParseNpcTeamActors(arg0);
		// The parsed actors are pushed with PushArray, which matches how the LeftActors and
		// RightActors fields are returned.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsBattleRecordWin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The record is fetched as a JSONObject, and the boolean verdict is pushed as the single
		// result.
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		bool o = BattleShareData.IsBattleRecordWin(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
