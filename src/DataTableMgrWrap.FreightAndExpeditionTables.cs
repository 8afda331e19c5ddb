/*
 * Exposes DataTableMgr lookups to Lua as static callbacks, one per lookup, and each runs the same
 * steps in the same order. It checks the stack's argument count, unwraps the DataTableMgr object
 * at slot 1, and reads any keys from slots 2 and 3. It then calls the matching DataTableMgr
 * method, pushes the single result and returns 1 as the Lua result count. The callbacks share no
 * state and may run in any order; each depends only on the object passed to it.
 * MonoPInvokeCallback marks each method as a native LuaCSFunction entry point, which AOT platforms
 * need in order to call managed code from Lua.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public partial class DataTableMgrWrap
{
	/// <summary>
	/// Slot 1 holds the DataTableMgr and slot 2 the activity id. A Lua colon call,
	/// obj:GetShipActivityTable(id), passes the object as the first argument, so it fills both
	/// slots.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipActivityTable(IntPtr L)
	{
		// The expected count includes the self object, so 2 means self plus one key. A call with a
		// missing or extra argument is rejected here, before any lookup runs.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unwraps slot 1 into the managed DataTableMgr; the string names the type that slot is
		// expected to hold.
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// GetNumber yields a double, and the cast truncates toward zero: 12.0 and 12.7 both look
		// up 12, and -1.5 becomes -1.
		int shipActivityId = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipActivityTable shipActivityTable = dataTableMgr.GetShipActivityTable(shipActivityId);
		// The row is pushed as one object, and the 1 returned below tells Lua that exactly one
		// value sits on the stack as the result.
		LuaScriptMgr.PushObject(L, shipActivityTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipCorpsWarTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The corps id is truncated like every numeric key in these wrappers, so a Lua value of
		// 5.9 looks up row 5.
		int shipCorpsId = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipCorpsWarTable shipCorpsWarTable = dataTableMgr.GetShipCorpsWarTable(shipCorpsId);
		LuaScriptMgr.PushObject(L, shipCorpsWarTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipActivityConsumeTable(IntPtr L)
	{
		// Three slots are expected: self, the activity id and an index. Lua must pass them in that
		// order, because slot 2 and slot 3 feed the two parameters positionally.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int activityId = (int)LuaScriptMgr.GetNumber(L, 2);
		// The index is truncated on its own, separately from the activity id; for example, (7,
		// 2.5) looks up (7, 2).
		int index = (int)LuaScriptMgr.GetNumber(L, 3);
		ShipActivityConsumeTable shipActivityConsumeTable = dataTableMgr.GetShipActivityConsumeTable(activityId, index);
		LuaScriptMgr.PushObject(L, shipActivityConsumeTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAdventureSceneSpecialTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Reads a single id for the special-scene lookup, following the same self-plus-one-key
		// layout as the ship activity wrapper.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		AdventureSceneSpecialTable adventureSceneSpecialTable = dataTableMgr.GetAdventureSceneSpecialTable(id);
		LuaScriptMgr.PushObject(L, adventureSceneSpecialTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAdventureSceneSweepTable(IntPtr L)
	{
		// The sweep lookup takes one id; apart from the DataTableMgr method it calls and the type
		// it pushes, the steps match the special-scene wrapper above.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		AdventureSceneSweepTable adventureSceneSweepTable = dataTableMgr.GetAdventureSceneSweepTable(id);
		LuaScriptMgr.PushObject(L, adventureSceneSweepTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTreasureShipGameCommonInfoTable(IntPtr L)
	{
		// A count of 1 means only self is accepted. This lookup takes no key, so passing any
		// argument after the object fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		TreasureShipGameCommonInfoTable treasureShipGameCommonInfoTable = dataTableMgr.GetTreasureShipGameCommonInfoTable();
		LuaScriptMgr.PushObject(L, treasureShipGameCommonInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTreasureShipGameOppoConfigTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The opponent config id comes from slot 2 and is truncated toward zero before the lookup.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		TreasureShipGameOppoConfigTable treasureShipGameOppoConfigTable = dataTableMgr.GetTreasureShipGameOppoConfigTable(id);
		LuaScriptMgr.PushObject(L, treasureShipGameOppoConfigTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAdventureShopTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The shop row is chosen by this one truncated id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		AdventureShopTable adventureShopTable = dataTableMgr.GetAdventureShopTable(id);
		LuaScriptMgr.PushObject(L, adventureShopTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetQuestOpenInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The quest id is the only key; a quest id above int range cannot be expressed through
		// this int cast.
		int questId = (int)LuaScriptMgr.GetNumber(L, 2);
		QuestOpenInfoTable questOpenInfoTable = dataTableMgr.GetQuestOpenInfoTable(questId);
		LuaScriptMgr.PushObject(L, questOpenInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDiceDebugArgsTable(IntPtr L)
	{
		// Like the treasure-ship common info, this accepts only self; the returned table is chosen
		// without any Lua argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		DiceDebugArgsTable diceDebugArgsTable = dataTableMgr.GetDiceDebugArgsTable();
		LuaScriptMgr.PushObject(L, diceDebugArgsTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceWarSettingTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The alliance war setting row is keyed by one truncated id from slot 2.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceWarSettingTable allianceWarSettingTable = dataTableMgr.GetAllianceWarSettingTable(id);
		LuaScriptMgr.PushObject(L, allianceWarSettingTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEmailReward(IntPtr L)
	{
		// Three slots are expected: self, the email id and an index; both keys are truncated
		// doubles.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int emailId = (int)LuaScriptMgr.GetNumber(L, 2);
		int index = (int)LuaScriptMgr.GetNumber(L, 3);
		ItemData[] emailReward = dataTableMgr.GetEmailReward(emailId, index);
		// The ItemData[] result goes through PushArray. Every array result in these wrappers is
		// pushed that way, while List and Dictionary results go through PushObject.
		LuaScriptMgr.PushArray(L, emailReward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceRewards(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The single key here is an index, not an id. The result is an array of
		// AllianceRewardInfo, so it is pushed with PushArray.
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceRewardInfo[] allianceRewards = dataTableMgr.GetAllianceRewards(index);
		LuaScriptMgr.PushArray(L, allianceRewards);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceGuessInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Takes no key; a jagged int[][] comes back, and its inner int[] rows are the elements of
		// the single pushed array.
		int[][] allianceGuessInfo = dataTableMgr.GetAllianceGuessInfo();
		LuaScriptMgr.PushArray(L, allianceGuessInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUISwitchTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// The UI switch row is selected by one truncated id.
		UISwitchTable uISwitchTable = dataTableMgr.GetUISwitchTable(id);
		LuaScriptMgr.PushObject(L, uISwitchTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSensitiveWordTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Returns one sensitive-word row by id. GetSensitiveWordList further down instead returns
		// a whole List<string> and takes no key.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		SensitiveWordTable sensitiveWordTable = dataTableMgr.GetSensitiveWordTable(id);
		LuaScriptMgr.PushObject(L, sensitiveWordTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFreightCommonInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The freight common info row is keyed by slot 2. Each of the five freight wrappers in
		// sequence takes exactly one key in this way.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		FreightCommonInfoTable freightCommonInfoTable = dataTableMgr.GetFreightCommonInfoTable(id);
		LuaScriptMgr.PushObject(L, freightCommonInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFreightPortInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Slot 2 is treated as a port id; the result is a FreightPortInfoTable pushed as one
		// object.
		int portId = (int)LuaScriptMgr.GetNumber(L, 2);
		FreightPortInfoTable freightPortInfoTable = dataTableMgr.GetFreightPortInfoTable(portId);
		LuaScriptMgr.PushObject(L, freightPortInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFreightShipInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The freight ship row is keyed by one id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		FreightShipInfoTable freightShipInfoTable = dataTableMgr.GetFreightShipInfoTable(id);
		LuaScriptMgr.PushObject(L, freightShipInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFreightCalendarInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The freight calendar row is keyed by one id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		FreightCalendarInfoTable freightCalendarInfoTable = dataTableMgr.GetFreightCalendarInfoTable(id);
		LuaScriptMgr.PushObject(L, freightCalendarInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFreightRankInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The freight rank row is keyed by one id, read and truncated like the others.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		FreightRankInfoTable freightRankInfoTable = dataTableMgr.GetFreightRankInfoTable(id);
		LuaScriptMgr.PushObject(L, freightRankInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalItemTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The crystal item row is keyed by one id from slot 2.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		CrystalItemTable crystalItemTable = dataTableMgr.GetCrystalItemTable(id);
		LuaScriptMgr.PushObject(L, crystalItemTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCompoundCrystalTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The compound crystal row is keyed by one id, in the same two-slot layout.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		CompoundCrystalTable compoundCrystalTable = dataTableMgr.GetCompoundCrystalTable(id);
		LuaScriptMgr.PushObject(L, compoundCrystalTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipBreakThrouhtTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The EquipBreakThrouhtTable row is keyed by one id, and the wrapper keeps that exact name
		// on the Lua side.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipBreakThrouhtTable equipBreakThrouhtTable = dataTableMgr.GetEquipBreakThrouhtTable(id);
		LuaScriptMgr.PushObject(L, equipBreakThrouhtTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetImbueSrystalTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The ImbueSrystalTable row is keyed by one id, with the same name kept as it stands.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ImbueSrystalTable imbueSrystalTable = dataTableMgr.GetImbueSrystalTable(id);
		LuaScriptMgr.PushObject(L, imbueSrystalTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanZhengSceneInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The YuanZheng scene info row is keyed by one truncated id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		YuanZhengSceneInfoTable yuanZhengSceneInfoTable = dataTableMgr.GetYuanZhengSceneInfoTable(id);
		LuaScriptMgr.PushObject(L, yuanZhengSceneInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanZhengBuffDungeonId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// The List<List<int>> result is pushed with PushObject, unlike the int[][] results, which
		// use PushArray. Lua therefore receives it through the generic object path.
		List<List<int>> yuanZhengBuffDungeonId = dataTableMgr.GetYuanZhengBuffDungeonId(id);
		LuaScriptMgr.PushObject(L, yuanZhengBuffDungeonId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBaseBossBuffList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int sceneId = (int)LuaScriptMgr.GetNumber(L, 2);
		// Keyed by scene id, this returns the same jagged int[][] shape as GetAllianceGuessInfo
		// and pushes it the same way with PushArray.
		int[][] baseBossBuffList = dataTableMgr.GetBaseBossBuffList(sceneId);
		LuaScriptMgr.PushArray(L, baseBossBuffList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBossSceneTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Only self is accepted; the boss scene table is fetched without a key.
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		BossSceneTable bossSceneTable = dataTableMgr.GetBossSceneTable();
		LuaScriptMgr.PushObject(L, bossSceneTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanZhengShipBuff(IntPtr L)
	{
		// Three slots are expected: self, an id and an index. The List<int> result is pushed with
		// PushObject.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		int index = (int)LuaScriptMgr.GetNumber(L, 3);
		List<int> yuanZhengShipBuff = dataTableMgr.GetYuanZhengShipBuff(id, index);
		LuaScriptMgr.PushObject(L, yuanZhengShipBuff);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanZhengSceneRewardBoxTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The reward box row is selected by an index read from slot 2.
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		YuanZhengSceneRewardBoxTable yuanZhengSceneRewardBoxTable = dataTableMgr.GetYuanZhengSceneRewardBoxTable(index);
		LuaScriptMgr.PushObject(L, yuanZhengSceneRewardBoxTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanZhengCalendarInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The YuanZheng calendar row is keyed by one id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		YuanZhengCalendarInfoTable yuanZhengCalendarInfoTable = dataTableMgr.GetYuanZhengCalendarInfoTable(id);
		LuaScriptMgr.PushObject(L, yuanZhengCalendarInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanZhengShipInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The YuanZheng ship info row is keyed by one id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		YuanZhengShipInfoTable yuanZhengShipInfoTable = dataTableMgr.GetYuanZhengShipInfoTable(id);
		LuaScriptMgr.PushObject(L, yuanZhengShipInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanZhengResetInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The YuanZheng reset info row is keyed by one id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		YuanZhengResetInfoTable yuanZhengResetInfoTable = dataTableMgr.GetYuanZhengResetInfoTable(id);
		LuaScriptMgr.PushObject(L, yuanZhengResetInfoTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetServerNameDesTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The server name description row is keyed by one truncated id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ServerNameDesTable serverNameDesTable = dataTableMgr.GetServerNameDesTable(id);
		LuaScriptMgr.PushObject(L, serverNameDesTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanzhengRankRewardList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Takes a rank and pushes an ItemData[] with PushArray. The next wrapper takes the same
		// rank key but pushes a List<int> with PushObject, so the two results reach Lua by
		// different push paths.
		int rank = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData[] yuanzhengRankRewardList = dataTableMgr.GetYuanzhengRankRewardList(rank);
		LuaScriptMgr.PushArray(L, yuanzhengRankRewardList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanzhengRankRangeLsit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The rank is truncated toward zero, so 3.8 is looked up as rank 3.
		int rank = (int)LuaScriptMgr.GetNumber(L, 2);
		List<int> yuanzhengRankRangeLsit = dataTableMgr.GetYuanzhengRankRangeLsit(rank);
		LuaScriptMgr.PushObject(L, yuanzhengRankRangeLsit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllYuanzhengRankRewardList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Takes no key and returns every YuanzhengRankInfoStruct as one List, which is pushed as a
		// single object.
		List<YuanzhengRankInfoTable.YuanzhengRankInfoStruct> allYuanzhengRankRewardList = dataTableMgr.GetAllYuanzhengRankRewardList();
		LuaScriptMgr.PushObject(L, allYuanzhengRankRewardList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSensitiveWordList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Only self is accepted; the whole word list is pushed as one List<string> object.
		List<string> sensitiveWordList = dataTableMgr.GetSensitiveWordList();
		LuaScriptMgr.PushObject(L, sensitiveWordList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetServerAreaId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The type id comes from slot 2. The string result is pushed with the plain Push overload
		// rather than PushObject.
		int typeId = (int)LuaScriptMgr.GetNumber(L, 2);
		string serverAreaId = dataTableMgr.GetServerAreaId(typeId);
		LuaScriptMgr.Push(L, serverAreaId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetServerAreaIdByCid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Lua numbers reach C# as doubles, which hold integers exactly only up to 2^53
		// (9,007,199,254,740,992). A larger cid arrives already rounded before this long cast; for
		// example, 2^53+1 reads as 2^53.
		long cid = (long)LuaScriptMgr.GetNumber(L, 2);
		string serverAreaIdByCid = dataTableMgr.GetServerAreaIdByCid(cid);
		LuaScriptMgr.Push(L, serverAreaIdByCid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateDict(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Accepts only self; the Dictionary<int, TableBase> that DataTableMgr returns is pushed as
		// one object.
		Dictionary<int, TableBase> obj = dataTableMgr.CreateDict();
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Convert2Dict(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// GetVarObject reads slot 2 as whatever value it holds, with no numeric conversion. Lua
		// may pass any value, and DataTableMgr alone decides how to turn it into the dictionary.
		object source = LuaScriptMgr.GetVarObject(L, 2);
		Dictionary<object, object> obj = dataTableMgr.Convert2Dict(source);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSceneAllianceTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Slots 2 and 3 map positionally to the big and small keys, so swapping them in Lua swaps
		// the two parameters of the lookup.
		int big = (int)LuaScriptMgr.GetNumber(L, 2);
		int small = (int)LuaScriptMgr.GetNumber(L, 3);
		SceneAllianceTable sceneAllianceTable = dataTableMgr.GetSceneAllianceTable(big, small);
		LuaScriptMgr.PushObject(L, sceneAllianceTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetActorGhostReliveBuffId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int race = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int result is pushed with the Push overload, as a plain number rather than a wrapped
		// object.
		int actorGhostReliveBuffId = dataTableMgr.GetActorGhostReliveBuffId(race);
		LuaScriptMgr.Push(L, actorGhostReliveBuffId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTimeLimitActivityTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The time-limit activity row is keyed by one id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		TimeLimitActivityTable timeLimitActivityTable = dataTableMgr.GetTimeLimitActivityTable(id);
		LuaScriptMgr.PushObject(L, timeLimitActivityTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTimeLimitActivityDetailTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// The group id comes from slot 3 and is truncated separately from the id in slot 2; for
		// example, (10, 2.9) looks up (10, 2).
		int groupId = (int)LuaScriptMgr.GetNumber(L, 3);
		TimeLimitActivityDetailTable timeLimitActivityDetailTable = dataTableMgr.GetTimeLimitActivityDetailTable(id, groupId);
		LuaScriptMgr.PushObject(L, timeLimitActivityDetailTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleBuffExtraTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// The role buff extra row is keyed by one truncated id.
		RoleBuffExtraTable roleBuffExtraTable = dataTableMgr.GetRoleBuffExtraTable(id);
		LuaScriptMgr.PushObject(L, roleBuffExtraTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentFestivalEntry(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// No Lua argument selects this entry, so which FestivalEntryTable comes back depends only
		// on the state inside DataTableMgr.
		FestivalEntryTable currentFestivalEntry = dataTableMgr.GetCurrentFestivalEntry();
		LuaScriptMgr.PushObject(L, currentFestivalEntry);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFestivalShedules(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int festivalType = (int)LuaScriptMgr.GetNumber(L, 2);
		// The festival type comes from slot 2. The result is an array of stFestivalSheduleItem
		// structs, pushed with PushArray like the other arrays.
		FestivalSheduleTable.stFestivalSheduleItem[] festivalShedules = dataTableMgr.GetFestivalShedules(festivalType);
		LuaScriptMgr.PushArray(L, festivalShedules);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFestivalAchievementRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The festival achievement reward row is keyed by one id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		FestivalAchievementRewardTable festivalAchievementRewardTable = dataTableMgr.GetFestivalAchievementRewardTable(id);
		LuaScriptMgr.PushObject(L, festivalAchievementRewardTable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFestivalAchievementTargetItemId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		int configId = (int)LuaScriptMgr.GetNumber(L, 3);
		// Takes an (id, configId) pair in slots 2 and 3 and pushes an int with Push.
		int festivalAchievementTargetItemId = dataTableMgr.GetFestivalAchievementTargetItemId(id, configId);
		LuaScriptMgr.Push(L, festivalAchievementTargetItemId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFestivalAchievementTargetItemScore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		int configId = (int)LuaScriptMgr.GetNumber(L, 3);
		// Uses the same (id, configId) layout as the target item id wrapper above, so a Lua caller
		// can pass the same pair to both to get the item and its score.
		int festivalAchievementTargetItemScore = dataTableMgr.GetFestivalAchievementTargetItemScore(id, configId);
		LuaScriptMgr.Push(L, festivalAchievementTargetItemScore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCalmaCardOpenTimeTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Accepts only self; the object pushed is the DalmaCardOpenTimeTable that DataTableMgr
		// returns.
		DalmaCardOpenTimeTable calmaCardOpenTimeTable = dataTableMgr.GetCalmaCardOpenTimeTable();
		LuaScriptMgr.PushObject(L, calmaCardOpenTimeTable);
		return 1;
	}
}
