/*
 * Makes the VipData class usable from Lua scripts. Register passes a method table and a field
 * table to LuaScriptMgr.RegisterLib under the Lua name VipData, and each entry in those tables
 * points to a static callback below. A callback receives only the Lua state pointer and reads its
 * arguments off the Lua stack, where the VipData instance sits at index 1. It then calls the
 * matching VipData member, pushes any result back, and returns the number of values it pushed.
 * Field getters and setters share one null-target check that turns a missing receiver into a Lua
 * error. None of these tables take effect until Register has run.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Has no instance state: every member is static and works on whichever VipData object Lua passes
/// in on the stack.
/// </summary>
public class VipDataWrap
{
	/// <summary>
	/// Method table that binds each Lua-visible name to a static callback. The Lua name New maps to
	/// _CreateVipData, and GetClassType returns the System.Type instead of calling into VipData. A
	/// new VipData method needs both a wrapper below and an entry here before Lua can call it
	/// through this library.
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("isOutOfConsumeCnt", isOutOfConsumeCnt),
		new LuaMethod("GetStaminaCost", GetStaminaCost),
		new LuaMethod("GetArenaCntCost", GetArenaCntCost),
		new LuaMethod("GetLuckyRouletteRefreshCntCost", GetLuckyRouletteRefreshCntCost),
		new LuaMethod("GetBuyMagicClashCntCost", GetBuyMagicClashCntCost),
		new LuaMethod("GetBuyGoldClashCntCost", GetBuyGoldClashCntCost),
		new LuaMethod("GetBuyExpeditionRepairShipCntCost", GetBuyExpeditionRepairShipCntCost),
		new LuaMethod("GetExpeditionSceneResetCost", GetExpeditionSceneResetCost),
		new LuaMethod("GetBuyFreightRobCost", GetBuyFreightRobCost),
		new LuaMethod("GetBuyFreightAccelerateCost", GetBuyFreightAccelerateCost),
		new LuaMethod("GetAllianceNormalSceneChallegeBuy", GetAllianceNormalSceneChallegeBuy),
		new LuaMethod("GetBossRebirthCost", GetBossRebirthCost),
		new LuaMethod("GetExploreCost", GetExploreCost),
		new LuaMethod("GetGlobalRankCntCost", GetGlobalRankCntCost),
		new LuaMethod("GetBuyGoldCCost", GetBuyGoldCCost),
		new LuaMethod("GetBuyEnergyCost", GetBuyEnergyCost),
		new LuaMethod("GetFreshEliteCost", GetFreshEliteCost),
		new LuaMethod("EnergeCost", EnergeCost),
		new LuaMethod("GetEnergeCost", GetEnergeCost),
		new LuaMethod("SignAgainCost", SignAgainCost),
		new LuaMethod("GetSignAgainCost", GetSignAgainCost),
		new LuaMethod("GetArenaRematchCost", GetArenaRematchCost),
		new LuaMethod("ConfigNoSeeVipList", ConfigNoSeeVipList),
		new LuaMethod("GetVipItem", GetVipItem),
		new LuaMethod("SetVipData", SetVipData),
		new LuaMethod("RemoveNoSeeVip", RemoveNoSeeVip),
		new LuaMethod("AddTempNoSeeVip", AddTempNoSeeVip),
		new LuaMethod("RequestBuyStamina", RequestBuyStamina),
		new LuaMethod("RequestBuyEnergy", RequestBuyEnergy),
		new LuaMethod("RequestBuyGold", RequestBuyGold),
		new LuaMethod("RequestBuyDrawCardTicket", RequestBuyDrawCardTicket),
		new LuaMethod("RequestBuyEliteCnt", RequestBuyEliteCnt),
		new LuaMethod("RequestBuyVipPackage", RequestBuyVipPackage),
		new LuaMethod("GetShopItemIdByDiamondNum", GetShopItemIdByDiamondNum),
		new LuaMethod("GetRechargePrice", GetRechargePrice),
		new LuaMethod("GetBuyIdByBuyBaseCredits", GetBuyIdByBuyBaseCredits),
		new LuaMethod("GetBuyIdByBuyType", GetBuyIdByBuyType),
		new LuaMethod("GetGrowFundBuyId", GetGrowFundBuyId),
		new LuaMethod("RequestBuyRecharge", RequestBuyRecharge),
		new LuaMethod("New", _CreateVipData),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Field table whose entries are name, getter and setter. Entries with a null setter register
	/// no assignment callback here; these are the CONSUME_ID constants, DrawCardTicketCost, the
	/// cost values, MaxVipLevel and the no-see lists. Lua code must use each name exactly as it is
	/// spelled here.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("CONSUME_ID_STAMINA", get_CONSUME_ID_STAMINA, null),
		new LuaField("CONSUME_ID_ARENACNT", get_CONSUME_ID_ARENACNT, null),
		new LuaField("CONSUME_ID_GOLD", get_CONSUME_ID_GOLD, null),
		new LuaField("CONSUME_ID_ELITEFRESH", get_CONSUME_ID_ELITEFRESH, null),
		new LuaField("CONSUME_ID_ENERGY", get_CONSUME_ID_ENERGY, null),
		new LuaField("AlrelixFlag", get_AlrelixFlag, set_AlrelixFlag),
		new LuaField("DrawCardTicketCost", get_DrawCardTicketCost, null),
		new LuaField("IsRequesting", get_IsRequesting, set_IsRequesting),
		new LuaField("StaminaBuyCnt", get_StaminaBuyCnt, set_StaminaBuyCnt),
		new LuaField("ArenaBuyCnt", get_ArenaBuyCnt, set_ArenaBuyCnt),
		new LuaField("GoldBuyCnt", get_GoldBuyCnt, set_GoldBuyCnt),
		new LuaField("EleteBuyCnt", get_EleteBuyCnt, set_EleteBuyCnt),
		new LuaField("EnergyBuyCnt", get_EnergyBuyCnt, set_EnergyBuyCnt),
		new LuaField("SignBuyCnt", get_SignBuyCnt, set_SignBuyCnt),
		new LuaField("GoldCritical", get_GoldCritical, set_GoldCritical),
		new LuaField("StaminaCost", get_StaminaCost, null),
		new LuaField("ArenaCntCost", get_ArenaCntCost, null),
		new LuaField("LuckyRouletteRefreshCntCost", get_LuckyRouletteRefreshCntCost, null),
		new LuaField("GoldCost", get_GoldCost, null),
		new LuaField("FreshEliteCost", get_FreshEliteCost, null),
		new LuaField("CurVipItem", get_CurVipItem, set_CurVipItem),
		new LuaField("MaxVipLevel", get_MaxVipLevel, null),
		new LuaField("NoSeeVipList", get_NoSeeVipList, null),
		new LuaField("NewNoSeeVipLevel", get_NewNoSeeVipLevel, null),
		new LuaField("TempNoSeeVipList", get_TempNoSeeVipList, null),
	};

	/// <summary>
	/// Registers the library into the Lua state L under the name VipData, together with both
	/// tables; the last argument supplies System.Object as the base type of the registered class.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "VipData", typeof(VipData), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// This attribute lets native Lua code call the static method through a LuaCSFunction delegate
	/// on ahead-of-time compiled platforms; every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateVipData(IntPtr L)
	{
		// lua_gettop returns how many values are on the stack, which is how many arguments Lua
		// passed to VipData.New.
		int count = LuaDLL.lua_gettop(L);

		// Only the argument-free form is supported: VipData.New() builds an instance, while
		// VipData.New(5) gives a count of 1 and falls through to the error.
		if (count == 0)
		{
			VipData obj = new VipData();
			// The new object goes back to Lua as a single pushed value, which matches the return
			// of 1.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error with this message instead of returning normally to the
		// caller.
		LuaDLL.luaL_error(L, "invalid arguments to method: VipData.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is the static field at the end of the class. Like the other static fields it
		// is initialized before any callback can run, so its position in the file does not matter.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Consumption-id constants: each of these getters pushes a fixed literal from 1 to 5 without
	/// reading the stack. With no setters registered, Lua sees them as read-only numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CONSUME_ID_STAMINA(IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	/// <summary>
	/// Pushes 2. Like the other constant getters, it ignores any receiver at index 1, so
	/// obj.CONSUME_ID_ARENACNT and a call with no object both yield 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CONSUME_ID_ARENACNT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CONSUME_ID_GOLD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CONSUME_ID_ELITEFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CONSUME_ID_ENERGY(IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AlrelixFlag(IntPtr L)
	{
		// When Lua evaluates obj.AlrelixFlag, the receiver sits at stack index 1; GetLuaObject
		// turns it back into its C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A nil receiver passes through this cast as null. A non-null object of another type makes
		// the cast throw InvalidCastException before the null check is reached.
		VipData obj = (VipData)o;

		// A null receiver has two possible causes, which the Lua type at index 1 tells apart: a
		// plain Lua table that has no such member, or a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// Example: reading AlrelixFlag from a table gives "unknown member name AlrelixFlag",
			// and reading it from nil gives the nil-index message. luaL_error does not return
			// normally, so the dereference below runs only with a live object.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AlrelixFlag");
			else
				LuaDLL.luaL_error(L, "attempt to index AlrelixFlag on a nil value");
		}

		// Push converts the int into a Lua number, and the return of 1 tells Lua that one result
		// is on the stack.
		LuaScriptMgr.Push(L, obj.AlrelixFlag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DrawCardTicketCost(IntPtr L)
	{
		// Uses the same receiver lookup and null-target check as get_AlrelixFlag.
		// DrawCardTicketCost has no setter in the field table, so Lua can only read it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DrawCardTicketCost");
			else
				LuaDLL.luaL_error(L, "attempt to index DrawCardTicketCost on a nil value");
		}

		LuaScriptMgr.Push(L, obj.DrawCardTicketCost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRequesting(IntPtr L)
	{
		// IsRequesting can be read and written from Lua; set_IsRequesting below reads the new
		// value as a boolean, not as a number.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			else
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsRequesting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StaminaBuyCnt(IntPtr L)
	{
		// Each buy counter from StaminaBuyCnt through SignBuyCnt has a getter here and an int
		// setter further down, so Lua can both read and overwrite it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StaminaBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index StaminaBuyCnt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.StaminaBuyCnt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArenaBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ArenaBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index ArenaBuyCnt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ArenaBuyCnt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoldBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GoldBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index GoldBuyCnt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.GoldBuyCnt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EleteBuyCnt(IntPtr L)
	{
		// Lua must read this counter under the exact registered name EleteBuyCnt; any other
		// spelling does not reach this getter.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EleteBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index EleteBuyCnt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EleteBuyCnt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnergyBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnergyBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index EnergyBuyCnt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EnergyBuyCnt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SignBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SignBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index SignBuyCnt on a nil value");
		}

		LuaScriptMgr.Push(L, obj.SignBuyCnt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoldCritical(IntPtr L)
	{
		// GoldCritical is also writable from Lua, and its setter truncates the assigned Lua number
		// to an int.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GoldCritical");
			else
				LuaDLL.luaL_error(L, "attempt to index GoldCritical on a nil value");
		}

		LuaScriptMgr.Push(L, obj.GoldCritical);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StaminaCost(IntPtr L)
	{
		// From here through CurVipItem, the getters push the member with PushObject instead of
		// Push, so Lua receives the member's object. The cost members have no setter in the field
		// table.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StaminaCost");
			else
				LuaDLL.luaL_error(L, "attempt to index StaminaCost on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.StaminaCost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArenaCntCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ArenaCntCost");
			else
				LuaDLL.luaL_error(L, "attempt to index ArenaCntCost on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.ArenaCntCost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuckyRouletteRefreshCntCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LuckyRouletteRefreshCntCost");
			else
				LuaDLL.luaL_error(L, "attempt to index LuckyRouletteRefreshCntCost on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.LuckyRouletteRefreshCntCost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoldCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GoldCost");
			else
				LuaDLL.luaL_error(L, "attempt to index GoldCost on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.GoldCost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreshEliteCost(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FreshEliteCost");
			else
				LuaDLL.luaL_error(L, "attempt to index FreshEliteCost on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.FreshEliteCost);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurVipItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurVipItem");
			else
				LuaDLL.luaL_error(L, "attempt to index CurVipItem on a nil value");
		}

		// CurVipItem is pushed as an object, and Lua can replace it through set_CurVipItem, which
		// expects a VipItem.
		LuaScriptMgr.PushObject(L, obj.CurVipItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxVipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MaxVipLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index MaxVipLevel on a nil value");
		}

		// MaxVipLevel goes through Push like the counters, but it has no setter, so Lua can only
		// read it.
		LuaScriptMgr.Push(L, obj.MaxVipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoSeeVipList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name NoSeeVipList");
			else
				LuaDLL.luaL_error(L, "attempt to index NoSeeVipList on a nil value");
		}

		// NoSeeVipList is pushed as an object and cannot be reassigned from Lua, because no setter
		// is registered for it.
		LuaScriptMgr.PushObject(L, obj.NoSeeVipList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NewNoSeeVipLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name NewNoSeeVipLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index NewNoSeeVipLevel on a nil value");
		}

		// NewNoSeeVipLevel is pushed with Push and is read-only from Lua.
		LuaScriptMgr.Push(L, obj.NewNoSeeVipLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TempNoSeeVipList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TempNoSeeVipList");
			else
				LuaDLL.luaL_error(L, "attempt to index TempNoSeeVipList on a nil value");
		}

		// TempNoSeeVipList, like NoSeeVipList, is pushed as an object and has no registered
		// setter.
		LuaScriptMgr.PushObject(L, obj.TempNoSeeVipList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AlrelixFlag(IntPtr L)
	{
		// For an assignment obj.AlrelixFlag = v, Lua places the receiver at index 1, the member
		// name at index 2 and the value at index 3; that is why the setters read the value from
		// index 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AlrelixFlag");
			else
				LuaDLL.luaL_error(L, "attempt to index AlrelixFlag on a nil value");
		}

		// The Lua number is cast to int, which truncates any fraction toward zero: assigning 3.8
		// stores 3, and assigning -1.5 stores -1.
		obj.AlrelixFlag = (int)LuaScriptMgr.GetNumber(L, 3);
		// An assignment pushes no results, so the setter returns 0.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRequesting(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsRequesting");
			else
				LuaDLL.luaL_error(L, "attempt to index IsRequesting on a nil value");
		}

		// GetBoolean reads the value at index 3 as a Lua boolean.
		obj.IsRequesting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StaminaBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name StaminaBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index StaminaBuyCnt on a nil value");
		}

		// Uses the same int truncation as set_AlrelixFlag. This wrapper applies no range check, so
		// a negative count is stored as given.
		obj.StaminaBuyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ArenaBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ArenaBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index ArenaBuyCnt on a nil value");
		}

		// Stores the truncated value directly into ArenaBuyCnt; the getter above then returns that
		// same int.
		obj.ArenaBuyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GoldBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GoldBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index GoldBuyCnt on a nil value");
		}

		obj.GoldBuyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EleteBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EleteBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index EleteBuyCnt on a nil value");
		}

		// The member name EleteBuyCnt is written the same way in the field table, the error
		// messages and the C# member.
		obj.EleteBuyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnergyBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnergyBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index EnergyBuyCnt on a nil value");
		}

		obj.EnergyBuyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SignBuyCnt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SignBuyCnt");
			else
				LuaDLL.luaL_error(L, "attempt to index SignBuyCnt on a nil value");
		}

		obj.SignBuyCnt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GoldCritical(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name GoldCritical");
			else
				LuaDLL.luaL_error(L, "attempt to index GoldCritical on a nil value");
		}

		// Truncates like the counter setters: assigning 1.99 stores 1.
		obj.GoldCritical = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurVipItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		VipData obj = (VipData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurVipItem");
			else
				LuaDLL.luaL_error(L, "attempt to index CurVipItem on a nil value");
		}

		// GetNetObject reads index 3 with VipItem as the expected type before the cast assigns it
		// to CurVipItem.
		obj.CurVipItem = (VipItem)LuaScriptMgr.GetNetObject(L, 3, typeof(VipItem));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isOutOfConsumeCnt(IntPtr L)
	{
		// CheckArgsCount includes the receiver. For obj:isOutOfConsumeCnt(3), obj is at index 1
		// and 3 is at index 2, so 2 values are required.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf fetches the receiver from index 1, passing "VipData" as the class name.
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		// The Lua number is truncated to Int32, so passing 2.6 hands 2 to VipData.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.isOutOfConsumeCnt(arg0);
		// The bool result is pushed as one Lua boolean, and the return of 1 reports a single
		// result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStaminaCost(IntPtr L)
	{
		// Most cost lookups below have this same shape: the receiver plus one integer in, one int
		// pushed out. EnergeCost and SignAgainCost are the exceptions, since they take only the
		// receiver.
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetStaminaCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetArenaCntCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetArenaCntCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuckyRouletteRefreshCntCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetLuckyRouletteRefreshCntCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyMagicClashCntCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBuyMagicClashCntCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyGoldClashCntCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBuyGoldClashCntCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyExpeditionRepairShipCntCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBuyExpeditionRepairShipCntCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetExpeditionSceneResetCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetExpeditionSceneResetCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyFreightRobCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Same two-value layout: obj:GetBuyFreightRobCost(n) truncates n to an int and returns one
		// int.
		int o = obj.GetBuyFreightRobCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyFreightAccelerateCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBuyFreightAccelerateCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllianceNormalSceneChallegeBuy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// The wrapper name matches the VipData method name exactly, including
		// GetAllianceNormalSceneChallegeBuy's spelling, and the method returns an int.
		int o = obj.GetAllianceNormalSceneChallegeBuy(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBossRebirthCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBossRebirthCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetExploreCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetExploreCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGlobalRankCntCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetGlobalRankCntCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyGoldCCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBuyGoldCCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyEnergyCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBuyEnergyCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFreshEliteCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetFreshEliteCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnergeCost(IntPtr L)
	{
		// Takes only the receiver, so obj:EnergeCost() passes the check with a count of 1. The
		// List<int> result is pushed with PushObject, so Lua gets the list object rather than a
		// single number.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		List<int> o = obj.EnergeCost();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnergeCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Unlike EnergeCost, this takes an extra integer after the receiver and returns one int.
		int o = obj.GetEnergeCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SignAgainCost(IntPtr L)
	{
		// Has the same shape as EnergeCost: the receiver only, with a List<int> pushed as an
		// object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		List<int> o = obj.SignAgainCost();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSignAgainCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Has the same shape as GetEnergeCost: the receiver plus one integer, with one int result.
		int o = obj.GetSignAgainCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetArenaRematchCost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetArenaRematchCost(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConfigNoSeeVipList(IntPtr L)
	{
		// Takes only the receiver and returns 0, so the Lua call yields no value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		obj.ConfigNoSeeVipList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVipItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// The VipItem from VipData.GetVipItem is pushed with PushObject as one result.
		VipItem o = obj.GetVipItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVipData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		// Takes no arguments beyond the receiver and returns nothing to Lua.
		obj.SetVipData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveNoSeeVip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		// The integer argument is truncated before it is passed on; the call pushes no result.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveNoSeeVip(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTempNoSeeVip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		// Same layout as RemoveNoSeeVip: the receiver and one truncated integer, with no result.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.AddTempNoSeeVip(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuyStamina(IntPtr L)
	{
		// The request calls with no arguments take only the receiver and return 0. Among the
		// Request methods, only RequestBuyVipPackage returns a value to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		obj.RequestBuyStamina();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuyEnergy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		obj.RequestBuyEnergy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuyGold(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		obj.RequestBuyGold();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuyDrawCardTicket(IntPtr L)
	{
		// Unlike the other buy requests, this one takes one integer after the receiver.
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.RequestBuyDrawCardTicket(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuyEliteCnt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		obj.RequestBuyEliteCnt();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuyVipPackage(IntPtr L)
	{
		// Needs three stack values: the receiver at index 1, then two integers at indexes 2 and 3.
		// For example, obj:RequestBuyVipPackage(4, 1) passes 4 as arg0 and 1 as arg1, in that
		// order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.RequestBuyVipPackage(arg0, arg1);
		// This request returns an int, which is pushed as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShopItemIdByDiamondNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Like the cost lookups, this takes one integer and returns one int; the integer is
		// truncated before the call.
		int o = obj.GetShopItemIdByDiamondNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRechargePrice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetRechargePrice(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyIdByBuyBaseCredits(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetBuyIdByBuyBaseCredits(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuyIdByBuyType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Follows the same receiver-plus-integer layout, with one int result.
		int o = obj.GetBuyIdByBuyType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGrowFundBuyId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		// Takes only the receiver, so Lua calls it as obj:GetGrowFundBuyId(), and it returns one
		// int.
		int o = obj.GetGrowFundBuyId();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequestBuyRecharge(IntPtr L)
	{
		// Uses the same three-value layout as RequestBuyVipPackage, but the call returns nothing,
		// so Lua gets 0 results.
		LuaScriptMgr.CheckArgsCount(L, 3);
		VipData obj = (VipData)LuaScriptMgr.GetNetObjectSelf(L, 1, "VipData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		obj.RequestBuyRecharge(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Cached System.Type for VipData, used only by GetClassType; Register passes typeof(VipData)
	/// directly.
	/// </summary>
	static Type classType = typeof(VipData);
}
