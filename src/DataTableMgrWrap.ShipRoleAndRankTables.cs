/*
 * Lets Lua scripts read configuration rows from a DataTableMgr instance: each static callback
 * serves one Lua call by calling the DataTableMgr getter that shares its name. Every callback runs
 * the same fixed sequence on the Lua stack L. It checks that two arguments were passed, reads slot
 * 1 as the manager and slot 2 as a numeric key, calls the getter, pushes the returned row and
 * reports one result to Lua. The callbacks keep no state of their own and share nothing but the
 * manager object found on the stack, so they can be called in any order. Between callbacks, only
 * the getter name, the row type and the local key name vary.
 */
using System;
using LuaInterface;

public partial class DataTableMgrWrap
{
	/// <summary>
	/// MonoPInvokeCallback, given the LuaCSFunction delegate type, lets ahead-of-time compiled
	/// runtimes such as IL2CPP or Mono on iOS create a native entry point for this method. That
	/// requires the method to stay static and to keep the delegate's IntPtr-to-int shape, which
	/// every callback here repeats.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFightPowerFormulaTable(IntPtr L)
	{
		// The count of two includes the manager itself, which Lua passes first when the script
		// uses colon syntax, as in mgr:GetFightPowerFormulaTable(5). A dot call such as
		// mgr.GetFightPowerFormulaTable(5) passes only one argument and does not match this count.
		// The check comes before any slot is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Lua stack slots count from 1, so slot 1 is the self argument. The explicit cast throws
		// InvalidCastException if the object found there is some other managed type. If the value
		// comes back null, the getter call two lines down throws NullReferenceException instead.
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// The (int) conversion of a floating number truncates toward zero, so 5.9 becomes 5 and
		// -2.5 becomes -2. A fractional key therefore selects a neighbouring id instead of raising
		// an error.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// This wrapper adds no check of its own on the id or on the result, so handling an id with
		// no matching row is left to DataTableMgr and to the Lua caller.
		FightPowerFormulaTable ret = dataTableMgr.GetFightPowerFormulaTable(id);
		// The row object goes back to Lua as the single value the script receives from the call.
		LuaScriptMgr.PushObject(L, ret);
		// In the Lua C-function convention the return value is the number of values pushed. It has
		// to stay 1 to match the one PushObject above, or Lua would take the wrong stack slots as
		// results.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFirstDropTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// The local is spelled ID here, as in a few later callbacks. The spelling is internal to
		// the method and changes nothing about what Lua passes in or gets back.
		int ID = (int)LuaScriptMgr.GetNumber(L, 2);
		FirstDropTable ret = dataTableMgr.GetFirstDropTable(ID);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// This has the same five-step shape as GetFightPowerFormulaTable; only the getter and row type
	/// differ. A new binding is made by copying a block and changing those two names together,
	/// since a getter returning a different type would not compile against the declared local.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGlobalRankCommonTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		GlobalRankCommonTable ret = dataTableMgr.GetGlobalRankCommonTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGlobalRankBoxGroupTable(IntPtr L)
	{
		// Keeping the count check ahead of the GetNetObjectSelf call matters, so that a call with
		// the wrong number of arguments meets the check before slots 1 and 2 are read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		GlobalRankBoxGroupTable ret = dataTableMgr.GetGlobalRankBoxGroupTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHelpInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// What LuaScriptMgr.GetNumber does with a slot 2 value that is not a number is settled
		// inside LuaScriptMgr. This method only converts the result it gets.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		HelpInfoTable ret = dataTableMgr.GetHelpInfoTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHeroEquipmentRecommendationTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// Worked example: mgr:GetHeroEquipmentRecommendationTable(20) puts the manager in slot 1
		// and 20 in slot 2. The key reaches the getter as int 20, and the row it returns is the
		// one result Lua sees.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		HeroEquipmentRecommendationTable ret = dataTableMgr.GetHeroEquipmentRecommendationTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// GetHeroRelationTable and GetHeroRelationExtraAttrTable below are separate bindings. Each
	/// reads only its own table through its own getter, and neither call affects the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHeroRelationTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int ID = (int)LuaScriptMgr.GetNumber(L, 2);
		HeroRelationTable ret = dataTableMgr.GetHeroRelationTable(ID);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHeroRelationExtraAttrTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		HeroRelationExtraAttrTable ret = dataTableMgr.GetHeroRelationExtraAttrTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHeroStoneTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		HeroStoneTable ret = dataTableMgr.GetHeroStoneTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// The ship bindings that follow, from GetShipTable to GetShipSkillLevelupTable, each take a
	/// single int key. They differ only in which DataTableMgr getter and row type they use.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipTable ret = dataTableMgr.GetShipTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipSpecialBombTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipSpecialBombTable ret = dataTableMgr.GetShipSpecialBombTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipPartsCameraArgsTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipPartsCameraArgsTable ret = dataTableMgr.GetShipPartsCameraArgsTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipLevelupAttrTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipLevelupAttrTable ret = dataTableMgr.GetShipLevelupAttrTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipLevelupConsumptionTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipLevelupConsumptionTable ret = dataTableMgr.GetShipLevelupConsumptionTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipPartLevelupTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipPartLevelupTable ret = dataTableMgr.GetShipPartLevelupTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipSkillTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// The key is named skillID here and in GetShipSkillLevelupTable below. The wrapper treats
		// it like any other id, truncating it to int and handing it straight to the getter.
		int skillID = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipSkillTable ret = dataTableMgr.GetShipSkillTable(skillID);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipSkillLevelupTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int skillID = (int)LuaScriptMgr.GetNumber(L, 2);
		ShipSkillLevelupTable ret = dataTableMgr.GetShipSkillLevelupTable(skillID);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// The four shipping trade bindings, like the shop ones after them, each look up one table by
	/// an int key. None of them combines rows or calls another getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShippingTradeFreshCostTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShippingTradeFreshCostTable ret = dataTableMgr.GetShippingTradeFreshCostTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShippingTradeIslandsTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShippingTradeIslandsTable ret = dataTableMgr.GetShippingTradeIslandsTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShippingTradeItemsTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShippingTradeItemsTable ret = dataTableMgr.GetShippingTradeItemsTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShippingTradeLadyluckTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShippingTradeLadyluckTable ret = dataTableMgr.GetShippingTradeLadyluckTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShopTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShopTable ret = dataTableMgr.GetShopTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShopItemTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShopItemTable ret = dataTableMgr.GetShopItemTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShopRefreshTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// Shop, shop item and shop refresh rows are fetched independently here. Looking up a
		// ShopItemTable does not load or check any ShopTable row in this code.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ShopRefreshTable ret = dataTableMgr.GetShopRefreshTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFundActivityTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		FundActivityTable ret = dataTableMgr.GetFundActivityTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFundActivityGiftTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		FundActivityGiftTable ret = dataTableMgr.GetFundActivityGiftTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// GetRoleTable starts the run of role bindings. Each callback name equals the DataTableMgr
	/// getter it calls, so one name finds both the wrapper and the lookup.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleTable ret = dataTableMgr.GetRoleTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItemTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// Slot 2 is still the key even though the local is ID; slot positions, not local names,
		// decide what is read.
		int ID = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemTable ret = dataTableMgr.GetItemTable(ID);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItemPathTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemPathTable ret = dataTableMgr.GetItemPathTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleTreasureTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleTreasureTable ret = dataTableMgr.GetRoleTreasureTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleStarUpAttrTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleStarUpAttrTable ret = dataTableMgr.GetRoleStarUpAttrTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleVipLevelTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleVipLevelTable ret = dataTableMgr.GetRoleVipLevelTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleSkillTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleSkillTable ret = dataTableMgr.GetRoleSkillTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleLevelTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleLevelTable ret = dataTableMgr.GetRoleLevelTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleBuffFunTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// The local m_iD and the getter name GetRoleBuffFunTable keep their short spelling, while
		// the row type is RoleBuffFunctionTable. A search for this binding therefore needs both
		// spellings.
		int m_iD = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleBuffFunctionTable ret = dataTableMgr.GetRoleBuffFunTable(m_iD);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleBuffTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleBuffTable ret = dataTableMgr.GetRoleBuffTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleBattleAttTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// Here too the getter name is shortened while the returned type is
		// RoleBattleAttributeTable.
		RoleBattleAttributeTable ret = dataTableMgr.GetRoleBattleAttTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRoleBallTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RoleBallTable ret = dataTableMgr.GetRoleBallTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRedPointTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RedPointTable ret = dataTableMgr.GetRedPointTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// RankRewardTable begins the rank bindings. The Rank and GlobalRank versions of the reward,
	/// honour and challenge reward tables are distinct getters with distinct row types, so the only
	/// thing that selects between them is which callback runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRankRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RankRewardTable ret = dataTableMgr.GetRankRewardTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRankRandNameTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RankRandNameTable ret = dataTableMgr.GetRankRandNameTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRankNpcHeroTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RankNpcHeroTable ret = dataTableMgr.GetRankNpcHeroTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRankNpcAttrTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// Keys outside the int range, such as 3000000000, have no defined result under the (int)
		// cast in unchecked code, so they do not map to a meaningful id.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RankNpcAttrTable ret = dataTableMgr.GetRankNpcAttrTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRankHonourTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RankHonourTable ret = dataTableMgr.GetRankHonourTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRankChallRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetRankChallRewardTable returns RankChallengeRewardTable, and
		// GetGlobalRankChallRewardTable further down returns GlobalRankChallengeRewardTable. The
		// method names are shortened, but the row types are not.
		RankChallengeRewardTable ret = dataTableMgr.GetRankChallRewardTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGlobalRankRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		GlobalRankRewardTable ret = dataTableMgr.GetGlobalRankRewardTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGlobalRankHonourTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		// GetGlobalRankHonourTable and GetRankHonourTable above read different tables even when
		// given the same key, because each calls its own getter.
		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		GlobalRankHonourTable ret = dataTableMgr.GetGlobalRankHonourTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGlobalRankChallRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		GlobalRankChallengeRewardTable ret = dataTableMgr.GetGlobalRankChallRewardTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRandNameTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		RandNameTable ret = dataTableMgr.GetRandNameTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRandAlliNameTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// The row type RandAllianceNameTable is spelled out in full, while the callback and getter
		// use the shortened RandAlliName.
		RandAllianceNameTable ret = dataTableMgr.GetRandAlliNameTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPotMaxBaseTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// The potential bindings use a Pot prefix for the callback and getter but Potential for
		// row types, as in PotentialMaxBaseTable here.
		PotentialMaxBaseTable ret = dataTableMgr.GetPotMaxBaseTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPotMaxAdditionRatioTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		PotentialMaxAdditionRatioTable ret = dataTableMgr.GetPotMaxAdditionRatioTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPotInspireTypeTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		PotentialInspireTypeTable ret = dataTableMgr.GetPotInspireTypeTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPotInspireConfigTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// The row type is spelled PotentialInSpireConfigTable with a capital S, unlike the getter
		// GetPotInspireConfigTable. C# names are case-sensitive, so the type must be written
		// exactly as it stands.
		PotentialInSpireConfigTable ret = dataTableMgr.GetPotInspireConfigTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetQuest7DaysTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr dataTableMgr = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");

		int id = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetQuest7DaysTable returns QuestSevenDaysTable. As in every callback above, the row goes
		// back to Lua unchanged and the method reports one result.
		QuestSevenDaysTable ret = dataTableMgr.GetQuest7DaysTable(id);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}
}
