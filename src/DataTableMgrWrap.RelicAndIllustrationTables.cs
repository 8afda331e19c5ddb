/*
 * Exposes DataTableMgr lookups to Lua as static callbacks using the Lua C-function convention:
 * each reads the Lua stack, calls the matching DataTableMgr instance method and returns how many
 * results it pushed. Stack slot 1 holds the DataTableMgr self object in every method, and later
 * slots hold the arguments, so a Lua call such as mgr:GetRelicMapTable(5) arrives with two values.
 * MonoPInvokeCallback lets Unity's ahead-of-time builds pass each method to native Lua code. Row
 * results are pushed with PushObject, arrays with PushArray and integers with Push.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public partial class DataTableMgrWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFestivalActionRewards(IntPtr L)
	{
		// The count includes the self object, so 2 means one key argument; a mismatch becomes a
		// Lua error before any lookup runs.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Lua numbers arrive as doubles and the cast truncates toward zero, so a key of 7.9 looks
		// up 7.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The result is pushed as returned; the wrapper does not check the key or the result.
		FestivalActionRewardTable o = obj.GetFestivalActionRewards(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFestivalActionRewardInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		FestivalActionRewardItem[] o = obj.GetFestivalActionRewardInfo(arg0);
		// This getter returns an array, so it uses PushArray, while the single-row getters above
		// use PushObject.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVipXiaowoRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VipXiaowoRewardTable o = obj.GetVipXiaowoRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceHonorSceneTaskTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceHonorSceneTaskTable o = obj.GetAllianceHonorSceneTaskTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceHonorSceneSettingTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceHonorSceneSettingTable o = obj.GetAllianceHonorSceneSettingTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllianceHonorSceneConsumeTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		AllianceHonorSceneConsumeTable o = obj.GetAllianceHonorSceneConsumeTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRelicMapTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The relic getters return War-prefixed table types, so relic rows use the same row
		// classes as those tables.
		WarMapTable o = obj.GetRelicMapTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRelicBaseTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		WarBaseTable o = obj.GetRelicBaseTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRelicBuildTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		WarBuildTable o = obj.GetRelicBuildTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRelicHoldPoint(IntPtr L)
	{
		// Three slots: self plus two integer keys, read from slots 2 and 3 and passed to
		// GetRelicHoldPoint in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetRelicHoldPoint(arg0,arg1);
		// The int result is pushed as a plain Lua number, not as userdata.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHeroStoneNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetHeroStoneNum(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHeroCombineStoneNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetHeroCombineStoneNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipCaptainsConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipCaptainsTable o = obj.GetShipCaptainsConfig(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTodayLotteryDoubleRateId(IntPtr L)
	{
		// Only the self object is expected, so a Lua call that passes any argument fails the count
		// check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int o = obj.GetTodayLotteryDoubleRateId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTodayLotteryDoubleRateTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		LotteryDoubleConfigTable o = obj.GetTodayLotteryDoubleRateTable();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWishGiftList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData[] o = obj.GetWishGiftList(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Translate(IntPtr L)
	{
		// Translate is overloaded, so the stack size selects the overload instead of a fixed count
		// check: 1 means self only, 2 means self plus a string.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
			// Both branches return 0 because Translate returns nothing and no value is pushed.
			obj.Translate();
			return 0;
		}
		else if (count == 2)
		{
			DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
			// Slot 2 is read as the string for the one-argument overload.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.Translate(arg0);
			return 0;
		}
		else
		{
			// Any other count, such as 0 or 3, raises a Lua error that names the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: DataTableMgr.Translate");
		}

		// This return is still needed because C# treats luaL_error as an ordinary call that may
		// return.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIllustrationsTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipIllustrationsTable o = obj.GetIllustrationsTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIllustrationsRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipIllustrationsRewardTable o = obj.GetIllustrationsRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Type of the wrapped class, held in a static field so it is resolved once.
	/// </summary>
	static Type classType = typeof(DataTableMgr);
}
