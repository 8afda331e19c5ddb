/*
 * Exposes lookups on a DataTableMgr instance to Lua scripts through static callbacks of the
 * LuaCSFunction delegate type. Each callback reads its arguments from the Lua stack of state L.
 * Most follow one path: check how many values Lua passed, take the DataTableMgr in stack slot 1 as
 * the receiver, and convert each later slot from a Lua number to int. It then calls the matching
 * DataTableMgr getter, pushes that single result back and returns 1 as the result count. Because
 * the receiver must come first, Lua code calls these with colon syntax. GetVipActivityTable alone
 * branches on the argument count to pick between two overloads.
 */
using System;
using LuaInterface;

public partial class DataTableMgrWrap
{
	/// <summary>
	/// The attribute lets ahead-of-time compiled runtimes call this static method from native code
	/// as a LuaCSFunction callback. Every callback in this class carries it, and each must stay
	/// static for that reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetAllianceAchievementAimTable(IntPtr L)
	{
		// Requires exactly two stack values, the DataTableMgr receiver and one id. Any other count
		// raises a Lua error before either value is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 holds the receiver because a colon call such as
		// mgr:GetAllianceAchievementAimTable(7) passes the object before its arguments, so the id
		// lands in slot 2.
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Lua numbers arrive as double, and the int cast drops the fraction toward zero, so 7.9
		// becomes 7 and -2.5 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceAchievementAimTable o = obj.GetAllianceAchievementAimTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		// Returning 1 tells the Lua runtime that exactly one value, the object just pushed, is the
		// call's result.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetAllianceHallTable(IntPtr L)
	{
		// This uses the same two-slot contract as the lookup above: receiver in slot 1, integer
		// key in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceHallTable o = obj.GetAllianceHallTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetAllianceHonorTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// A non-integral key is truncated rather than rejected, so 3.2 and 3.99 both look up row
		// 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceHonorTable o = obj.GetAllianceHonorTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetAllianceHonorDailyTaskTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The key is converted before the getter runs, so the getter only ever sees an int.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceHonorDailyTaskTable o = obj.GetAllianceHonorDailyTaskTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetallianceHonorPublicTaskTable(IntPtr L)
	{
		// The Lua-side name keeps the lowercase "allianceHonor" spelling, and Lua scripts must use
		// that exact casing to reach this callback.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The getter's name also has the lowercase form, while the returned type is
		// AllianceHonorPublicTaskTable.
		AllianceHonorPublicTaskTable o = obj.GetallianceHonorPublicTaskTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetAllianceHonorPublicTaskScoreBoxTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The result is pushed as a managed object reference for Lua to read.
		AllianceHonorPublicTaskScoreBoxTable o = obj.GetAllianceHonorPublicTaskScoreBoxTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetAllianceIconAndColorTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// One int key in, one pushed object out, the same shape as the other alliance lookups in
		// this class.
		AllianceIconAndColorTable o = obj.GetAllianceIconAndColorTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetAllianceAlmsTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceAlmsTable o = obj.GetAllianceAlmsTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetActivitySignTable(IntPtr L)
	{
		// The argument count check runs first, so a call such as mgr:GetActivitySignTable() with
		// no key fails here instead of reading an empty slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ActivitySignTable o = obj.GetActivitySignTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetActivitySignRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The reward lookup takes the same single int key and returns one ActivitySignRewardTable.
		ActivitySignRewardTable o = obj.GetActivitySignRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetAdjutantCabinTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The getter receives the truncated key; for example, a Lua value of 12.0 arrives as 12.
		AdjutantCabinTable o = obj.GetAdjutantCabinTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetAdjutantCabinMasterTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AdjutantCabinMasterTable o = obj.GetAdjutantCabinMasterTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetActiveSceneTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The key from slot 2 is passed straight through with no range check in this callback.
		ActiveSceneTable o = obj.GetActiveSceneTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetActivitiesSummaryTable(IntPtr L)
	{
		// Three slots are required here: the receiver and two ints. Passing only one key, as in
		// mgr:GetActivitiesSummaryTable(5), gives a count of 2 and fails the check.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The two ints reach the getter in stack order, slot 2 as the first argument and slot 3 as
		// the second.
		ActivitiesSummaryTable o = obj.GetActivitiesSummaryTable(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetFestivalActivitiesSummarys(IntPtr L)
	{
		// Only the receiver is expected. Any argument, as in mgr:GetFestivalActivitiesSummarys(1),
		// makes the count 2 and fails the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// No key is read, because the getter takes no parameters and returns an array of
		// ActivitiesSummaryTable.
		ActivitiesSummaryTable[] o = obj.GetFestivalActivitiesSummarys();
		// PushArray is used instead of PushObject because the result is an array. Lua still
		// receives it as one value, so the method returns 1.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetActivitiesSummaryTablesByLabel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int from slot 2 is the label passed to the getter, and the array it returns is
		// pushed as a single result.
		ActivitiesSummaryTable[] o = obj.GetActivitiesSummaryTablesByLabel(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetNpcTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This returns to the single-key pattern: receiver in slot 1, int key in slot 2, one
		// NpcTable pushed.
		NpcTable o = obj.GetNpcTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTaskInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		TaskInfoTable o = obj.GetTaskInfoTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTaskScoreTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Score rows are fetched by one int key, which is truncated like the other keys in this
		// class.
		TaskScoreTable o = obj.GetTaskScoreTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureAttrFellowTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This is the first of a run of treasure lookups that share the single int key contract.
		TreasureAttrFellowTable o = obj.GetTreasureAttrFellowTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureAttrLimitTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		TreasureAttrLimitTable o = obj.GetTreasureAttrLimitTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureBelessingTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The Lua-side name matches the getter's spelling, GetTreasureBelessingTable, so scripts
		// must call it by that exact name.
		TreasureBelessingTable o = obj.GetTreasureBelessingTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureBaseAttrTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		TreasureBaseAttrTable o = obj.GetTreasureBaseAttrTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureFragmentTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The fragment lookup takes a single key; its array-named sibling below also takes a
		// single key and pushes one object.
		TreasureFragmentTable o = obj.GetTreasureFragmentTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureFragmentArrayTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Despite its name, this pushes the getter's single TreasureFragmentArrayTable with
		// PushObject, not with PushArray.
		TreasureFragmentArrayTable o = obj.GetTreasureFragmentArrayTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureGroupTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		TreasureGroupTable o = obj.GetTreasureGroupTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureItemTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The item lookup follows the same validate, convert, call, push order as its neighbours.
		TreasureItemTable o = obj.GetTreasureItemTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureRebornConsumeTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		TreasureRebornConsumeTable o = obj.GetTreasureRebornConsumeTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetTreasureSplitTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The split table is fetched by one truncated int key and returned as a single result.
		TreasureSplitTable o = obj.GetTreasureSplitTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetUnlockRequiredTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// A wrong argument count is rejected by the check above before the unlock getter is
		// reached.
		UnlockRequiredTable o = obj.GetUnlockRequiredTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetVipActivityTable(IntPtr L)
	{
		// lua_gettop counts every value on the stack, including the receiver. So
		// mgr:GetVipActivityTable(4) gives 2 and mgr:GetVipActivityTable(4, 1) gives 3.
		int count = LuaDLL.lua_gettop(L);

		// With two values, the one-int overload of GetVipActivityTable is chosen.
		if (count == 2)
		{
			DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			VipActivityTable o = obj.GetVipActivityTable(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// With three values, both ints go to the two-int overload, slot 2 as its first
			// argument and slot 3 as its second.
			DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			VipActivityTable o = obj.GetVipActivityTable(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any other count, including a bare call with only the receiver or one with three
			// keys, raises a Lua error that names the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: DataTableMgr.GetVipActivityTable");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetActiveVipActivity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This shares the VipActivityTable result type with GetVipActivityTable, but it calls the
		// separate getter GetActiveVipActivity with a single int.
		VipActivityTable o = obj.GetActiveVipActivity(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetVipChargeTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VipChargeTable o = obj.GetVipChargeTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetBuyGoldTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Gold purchase rows are looked up by one int key and pushed as one object.
		BuyGoldTable o = obj.GetBuyGoldTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetChallengeGameInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ChallengeGameInfoTable o = obj.GetChallengeGameInfoTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetConsumeVipTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This uses the same single-key contract; a key of 0 or a negative key is passed to the
		// getter unchanged.
		ConsumeVipTable o = obj.GetConsumeVipTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This is the first of the equipment lookups, each taking exactly one int key after the
		// receiver.
		EquipTable o = obj.GetEquipTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipCombineNewTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipCombineNewTable o = obj.GetEquipCombineNewTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipEnchantConsumptionTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The enchant consumption row for the truncated key is returned as one result.
		EquipEnchantConsumptionTable o = obj.GetEquipEnchantConsumptionTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipEnchantOpenTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipEnchantOpenTable o = obj.GetEquipEnchantOpenTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipGroupTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipGroupTable o = obj.GetEquipGroupTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipGroupResultTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The group result lookup uses its own getter and type, separate from GetEquipGroupTable
		// above.
		EquipGroupResultTable o = obj.GetEquipGroupResultTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipLevelupConsumptionTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipLevelupConsumptionTable o = obj.GetEquipLevelupConsumptionTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipUpgradeParam(IntPtr L)
	{
		// Like GetActivitiesSummaryTable, this takes two ints after the receiver, so a call must
		// pass exactly three stack values.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The result is the nested type EquipUpgradeTable.EquipUpgradeParam, and it is pushed the
		// same way as the other single results.
		EquipUpgradeTable.EquipUpgradeParam o = obj.GetEquipUpgradeParam(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipLevelupMasterTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipLevelupMasterTable o = obj.GetEquipLevelupMasterTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipMeltingTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The melting lookup takes one int key; a fractional key such as 10.5 is read as 10.
		EquipMeltingTable o = obj.GetEquipMeltingTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipResetTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipResetTable o = obj.GetEquipResetTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetEquipSellTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The sell table row is fetched by the truncated key and handed to Lua as the single
		// return value.
		EquipSellTable o = obj.GetEquipSellTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetFellowOvercomeFellowTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This is the first of the fellow lookups, all following the single int key pattern.
		FellowOvercomeFellowTable o = obj.GetFellowOvercomeFellowTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetFellowTrainingFieldLimitsTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		FellowTrainingFieldLimitsTable o = obj.GetFellowTrainingFieldLimitsTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetFellowTrainingFieldSchedulingTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The scheduling row for the given key is pushed as one object, and the callback returns 1
		// to report it.
		FellowTrainingFieldSchedulingTable o = obj.GetFellowTrainingFieldSchedulingTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetFellowTrainingTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		FellowTrainingTable o = obj.GetFellowTrainingTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof (LuaCSFunction))]
	static int GetFellowTrainingNpcPoolTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The NPC pool lookup keeps the same order: check count, read receiver, read key, call,
		// push, return 1.
		FellowTrainingNpcPoolTable o = obj.GetFellowTrainingNpcPoolTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
