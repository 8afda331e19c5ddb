/*
 * Exposes the C# EItemID enumeration to Lua scripts. Register passes LuaScriptMgr.RegisterLib a
 * table that pairs each Lua-side name with a static callback. Each constant callback pushes one
 * EItemID member onto the calling Lua state's stack and reports one result. IntToEnum works in the
 * other direction, turning a Lua number into an EItemID. The class holds no mutable state: the
 * table is built once by the static initializer, and each callback reads only a constant or its
 * own first stack argument.
 */
using LuaInterface;
using System;
public class EItemIDWrap
{
	/// <summary>
	/// Name-to-callback table that Register hands to RegisterLib; each string is the key Lua code
	/// uses, and the paired callback supplies its value. Adding a member to EItemID does not expose
	/// it to Lua by itself: it needs both an entry here and a getter below. The string is what Lua
	/// sees, not the C# identifier, so the two can drift apart if only one is edited. IntToEnum is
	/// listed in the same table, beside the constant names.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("GOLD", new LuaCSFunction(EItemIDWrap.GetGOLD)),
		new LuaMethod("DIAMOND", new LuaCSFunction(EItemIDWrap.GetDIAMOND)),
		new LuaMethod("STAMINA", new LuaCSFunction(EItemIDWrap.GetSTAMINA)),
		new LuaMethod("ENEGY", new LuaCSFunction(EItemIDWrap.GetENEGY)),
		new LuaMethod("HONOR", new LuaCSFunction(EItemIDWrap.GetHONOR)),
		new LuaMethod("PRESTIGE", new LuaCSFunction(EItemIDWrap.GetPRESTIGE)),
		new LuaMethod("LEAGUE_EXP", new LuaCSFunction(EItemIDWrap.GetLEAGUE_EXP)),
		new LuaMethod("DRAWCARDSUPPLY", new LuaCSFunction(EItemIDWrap.GetDRAWCARDSUPPLY)),
		new LuaMethod("MEDAL_OF_HONOUR", new LuaCSFunction(EItemIDWrap.GetMEDAL_OF_HONOUR)),
		new LuaMethod("TREASURE", new LuaCSFunction(EItemIDWrap.GetTREASURE)),
		new LuaMethod("QualityPotionIdMin", new LuaCSFunction(EItemIDWrap.GetQualityPotionIdMin)),
		new LuaMethod("QualityPotionIdMax", new LuaCSFunction(EItemIDWrap.GetQualityPotionIdMax)),
		new LuaMethod("SEA_HEART", new LuaCSFunction(EItemIDWrap.GetSEA_HEART)),
		new LuaMethod("WAKE_DUST", new LuaCSFunction(EItemIDWrap.GetWAKE_DUST)),
		new LuaMethod("SkillPotionIdMin", new LuaCSFunction(EItemIDWrap.GetSkillPotionIdMin)),
		new LuaMethod("SkillPotionIdMax", new LuaCSFunction(EItemIDWrap.GetSkillPotionIdMax)),
		new LuaMethod("SHIPFAME", new LuaCSFunction(EItemIDWrap.GetSHIPFAME)),
		new LuaMethod("SHIP_TRADE_GOLD", new LuaCSFunction(EItemIDWrap.GetSHIP_TRADE_GOLD)),
		new LuaMethod("DRAWCARDREPLACECOIN", new LuaCSFunction(EItemIDWrap.GetDRAWCARDREPLACECOIN)),
		new LuaMethod("MYSTERYPUBREPLACECOIN", new LuaCSFunction(EItemIDWrap.GetMYSTERYPUBREPLACECOIN)),
		new LuaMethod("VIP_EXP", new LuaCSFunction(EItemIDWrap.GetVIP_EXP)),
		new LuaMethod("ShipMaterial", new LuaCSFunction(EItemIDWrap.GetShipMaterial)),
		new LuaMethod("ShipMaterial1", new LuaCSFunction(EItemIDWrap.GetShipMaterial1)),
		new LuaMethod("ShipMaterial2", new LuaCSFunction(EItemIDWrap.GetShipMaterial2)),
		new LuaMethod("ShipActivityLegendaryScroll", new LuaCSFunction(EItemIDWrap.GetShipActivityLegendaryScroll)),
		new LuaMethod("ShopRefreshItem", new LuaCSFunction(EItemIDWrap.GetShopRefreshItem)),
		new LuaMethod("TaskScore", new LuaCSFunction(EItemIDWrap.GetTaskScore)),
		new LuaMethod("AdventureMap", new LuaCSFunction(EItemIDWrap.GetAdventureMap)),
		new LuaMethod("Dice", new LuaCSFunction(EItemIDWrap.GetDice)),
		new LuaMethod("GemLowCoin", new LuaCSFunction(EItemIDWrap.GetGemLowCoin)),
		new LuaMethod("GemHighCoin", new LuaCSFunction(EItemIDWrap.GetGemHighCoin)),
		new LuaMethod("HeroCoin", new LuaCSFunction(EItemIDWrap.GetHeroCoin)),
		new LuaMethod("GuildFight", new LuaCSFunction(EItemIDWrap.GetGuildFight)),
		new LuaMethod("CrossServiceArenaLowCoin", new LuaCSFunction(EItemIDWrap.GetCrossServiceArenaLowCoin)),
		new LuaMethod("CrossServiceArenaHighCoin", new LuaCSFunction(EItemIDWrap.GetCrossServiceArenaHighCoin)),
		new LuaMethod("ExpeditionLowCoin", new LuaCSFunction(EItemIDWrap.GetExpeditionLowCoin)),
		new LuaMethod("ExpeditionHighCoin", new LuaCSFunction(EItemIDWrap.GetExpeditionHighCoin)),
		new LuaMethod("ExpeditionScore", new LuaCSFunction(EItemIDWrap.GetExpeditionScore)),
		new LuaMethod("BlackMarketCoin", new LuaCSFunction(EItemIDWrap.GetBlackMarketCoin)),
		new LuaMethod("GemWakePotion", new LuaCSFunction(EItemIDWrap.GetGemWakePotion)),
		new LuaMethod("GemUpPotion", new LuaCSFunction(EItemIDWrap.GetGemUpPotion)),
		new LuaMethod("ExpPotionIdMin", new LuaCSFunction(EItemIDWrap.GetExpPotionIdMin)),
		new LuaMethod("ExpPotionIdMiddle", new LuaCSFunction(EItemIDWrap.GetExpPotionIdMiddle)),
		new LuaMethod("ExpPotionIdMax", new LuaCSFunction(EItemIDWrap.GetExpPotionIdMax)),
		new LuaMethod("StaminaPotion", new LuaCSFunction(EItemIDWrap.GetStaminaPotion)),
		new LuaMethod("EnergyPotion", new LuaCSFunction(EItemIDWrap.GetEnergyPotion)),
		new LuaMethod("BreakthroughMaterial", new LuaCSFunction(EItemIDWrap.GetBreakthroughMaterial)),
		new LuaMethod("CrystalMinID", new LuaCSFunction(EItemIDWrap.GetCrystalMinID)),
		new LuaMethod("CrystalMaxID", new LuaCSFunction(EItemIDWrap.GetCrystalMaxID)),
		new LuaMethod("CrystalReel1", new LuaCSFunction(EItemIDWrap.GetCrystalReel1)),
		new LuaMethod("CrystalReel2", new LuaCSFunction(EItemIDWrap.GetCrystalReel2)),
		new LuaMethod("CrystalReel3", new LuaCSFunction(EItemIDWrap.GetCrystalReel3)),
		new LuaMethod("CrossServiceResouceScore", new LuaCSFunction(EItemIDWrap.GetCrossServiceResouceScore)),
		new LuaMethod("Festival_LEAGUE_EXP", new LuaCSFunction(EItemIDWrap.GetFestival_LEAGUE_EXP)),
		new LuaMethod("EquipStrengthPointId", new LuaCSFunction(EItemIDWrap.GetEquipStrengthPointId)),
		new LuaMethod("EquipRefinePotionIdMin", new LuaCSFunction(EItemIDWrap.GetEquipRefinePotionIdMin)),
		new LuaMethod("EquipRefinePotionIdMid", new LuaCSFunction(EItemIDWrap.GetEquipRefinePotionIdMid)),
		new LuaMethod("EquipRefinePotionIdMax", new LuaCSFunction(EItemIDWrap.GetEquipRefinePotionIdMax)),
		new LuaMethod("BaoXiang", new LuaCSFunction(EItemIDWrap.GetBaoXiang)),
		new LuaMethod("EquipmentBox1", new LuaCSFunction(EItemIDWrap.GetEquipmentBox1)),
		new LuaMethod("EquipmentBox2", new LuaCSFunction(EItemIDWrap.GetEquipmentBox2)),
		new LuaMethod("EquipmentBox3", new LuaCSFunction(EItemIDWrap.GetEquipmentBox3)),
		new LuaMethod("CrystalBox1", new LuaCSFunction(EItemIDWrap.GetCrystalBox1)),
		new LuaMethod("CrystalBox2", new LuaCSFunction(EItemIDWrap.GetCrystalBox2)),
		new LuaMethod("CrystalBox3", new LuaCSFunction(EItemIDWrap.GetCrystalBox3)),
		new LuaMethod("FellowBox", new LuaCSFunction(EItemIDWrap.GetFellowBox)),
		new LuaMethod("RebirthStone", new LuaCSFunction(EItemIDWrap.GetRebirthStone)),
		new LuaMethod("CrossRankBox", new LuaCSFunction(EItemIDWrap.GetCrossRankBox)),
		new LuaMethod("YuanhangRankBox", new LuaCSFunction(EItemIDWrap.GetYuanhangRankBox)),
		new LuaMethod("IntToEnum", new LuaCSFunction(EItemIDWrap.IntToEnum))
	};
	/// <summary>
	/// Installs the table under the library name EItemID for the Lua state L. Lua code that uses
	/// these names must run on that same state after this call, because the callbacks are reachable
	/// from Lua only once registered.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Passes the enum type alongside the name table, so the library name, the C# type and the
		// callbacks all describe EItemID.
		LuaScriptMgr.RegisterLib(L, "EItemID", typeof(EItemID), EItemIDWrap.enums);
	}
	/// <summary>
	/// This is the pattern for every getter below: ignore whatever is on L's stack, push one
	/// EItemID constant and return 1. The attribute marks the method as a LuaCSFunction callback,
	/// which native Lua code can call under ahead-of-time compilation, where such callbacks must be
	/// static methods flagged this way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGOLD(IntPtr L)
	{
		// The argument has type EItemID, so Push receives the enum-typed value rather than a bare
		// int.
		LuaScriptMgr.Push(L, EItemID.GOLD);
		// The return value is the number of results Lua takes from the top of the stack, and it
		// must match the number of Push calls. Returning 0 here would discard the pushed constant,
		// and the Lua side would get nothing.
		return 1;
	}
	/// <summary>
	/// Each constant needs its own static method, because callbacks handed to native Lua under
	/// ahead-of-time compilation must be marked static methods. A single capturing lambda that
	/// takes the value as a parameter cannot take their place.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDIAMOND(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.DIAMOND);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSTAMINA(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.STAMINA);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetENEGY(IntPtr L)
	{
		// The Lua key ENEGY and the member EItemID.ENEGY are spelled identically. Renaming the
		// member without the key, or the key without the member, breaks either the build or the
		// Lua lookup.
		LuaScriptMgr.Push(L, EItemID.ENEGY);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHONOR(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.HONOR);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPRESTIGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.PRESTIGE);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLEAGUE_EXP(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.LEAGUE_EXP);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDRAWCARDSUPPLY(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.DRAWCARDSUPPLY);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMEDAL_OF_HONOUR(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.MEDAL_OF_HONOUR);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTREASURE(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.TREASURE);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetQualityPotionIdMin(IntPtr L)
	{
		// The Min and Max bounds are exposed as two unrelated constants, each with its own getter.
		// Nothing in this wrapper ties them together, so any range test that uses both is left to
		// the Lua caller.
		LuaScriptMgr.Push(L, EItemID.QualityPotionIdMin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetQualityPotionIdMax(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.QualityPotionIdMax);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSEA_HEART(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.SEA_HEART);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWAKE_DUST(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.WAKE_DUST);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkillPotionIdMin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.SkillPotionIdMin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkillPotionIdMax(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.SkillPotionIdMax);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSHIPFAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.SHIPFAME);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSHIP_TRADE_GOLD(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.SHIP_TRADE_GOLD);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDRAWCARDREPLACECOIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.DRAWCARDREPLACECOIN);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMYSTERYPUBREPLACECOIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.MYSTERYPUBREPLACECOIN);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVIP_EXP(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.VIP_EXP);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipMaterial(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ShipMaterial);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipMaterial1(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ShipMaterial1);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipMaterial2(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ShipMaterial2);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShipActivityLegendaryScroll(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ShipActivityLegendaryScroll);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShopRefreshItem(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ShopRefreshItem);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTaskScore(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.TaskScore);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAdventureMap(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.AdventureMap);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDice(IntPtr L)
	{
		// Enum members are compile-time constants, so each getter pushes the value EItemID had
		// when this class was built. Reading it involves no shared state and no locking.
		LuaScriptMgr.Push(L, EItemID.Dice);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGemLowCoin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.GemLowCoin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGemHighCoin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.GemHighCoin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHeroCoin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.HeroCoin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGuildFight(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.GuildFight);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrossServiceArenaLowCoin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrossServiceArenaLowCoin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrossServiceArenaHighCoin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrossServiceArenaHighCoin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExpeditionLowCoin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ExpeditionLowCoin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExpeditionHighCoin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ExpeditionHighCoin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExpeditionScore(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ExpeditionScore);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBlackMarketCoin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.BlackMarketCoin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGemWakePotion(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.GemWakePotion);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGemUpPotion(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.GemUpPotion);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExpPotionIdMin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ExpPotionIdMin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExpPotionIdMiddle(IntPtr L)
	{
		// The middle potion member has its own key. Lua code cannot derive it from the Min and Max
		// entries through this wrapper, so removing this getter would hide it from Lua entirely.
		LuaScriptMgr.Push(L, EItemID.ExpPotionIdMiddle);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExpPotionIdMax(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.ExpPotionIdMax);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStaminaPotion(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.StaminaPotion);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnergyPotion(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.EnergyPotion);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBreakthroughMaterial(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.BreakthroughMaterial);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalMinID(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrystalMinID);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalMaxID(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrystalMaxID);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalReel1(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrystalReel1);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalReel2(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrystalReel2);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalReel3(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrystalReel3);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrossServiceResouceScore(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrossServiceResouceScore);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFestival_LEAGUE_EXP(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.Festival_LEAGUE_EXP);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipStrengthPointId(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.EquipStrengthPointId);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipRefinePotionIdMin(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.EquipRefinePotionIdMin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipRefinePotionIdMid(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.EquipRefinePotionIdMid);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipRefinePotionIdMax(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.EquipRefinePotionIdMax);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBaoXiang(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.BaoXiang);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipmentBox1(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.EquipmentBox1);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipmentBox2(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.EquipmentBox2);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipmentBox3(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.EquipmentBox3);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalBox1(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrystalBox1);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalBox2(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrystalBox2);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalBox3(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrystalBox3);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFellowBox(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.FellowBox);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRebirthStone(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.RebirthStone);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrossRankBox(IntPtr L)
	{
		LuaScriptMgr.Push(L, EItemID.CrossRankBox);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanhangRankBox(IntPtr L)
	{
		// This is the last constant getter. IntToEnum, which follows, is the only callback in this
		// class that reads its argument.
		LuaScriptMgr.Push(L, EItemID.YuanhangRankBox);
		return 1;
	}
	/// <summary>
	/// Lua passes one argument, a number, and gets back the EItemID holding that value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Reads stack slot 1, the first argument. lua_tonumber yields 0 when that slot is empty or
		// holds a value it cannot convert, so a call with no argument yields the member whose
		// value is 0, if there is one. A numeric string such as "12" converts to 12 under Lua's
		// usual coercion. The cast to int truncates toward zero, so 7.9 becomes 7 and -1.5 becomes
		// -1.
		int arg = (int)LuaDLL.lua_tonumber(L, 1);
		// The cast never checks that arg matches a declared member: a C# enum accepts any int, so
		// 12345 gives an EItemID holding 12345 even if no member has that value. A caller that
		// needs a known item must compare the result against the named constants itself.
		EItemID e = (EItemID)arg;
		// Uses the same EItemID-typed Push as the getters, so IntToEnum(n) and a named constant
		// whose value is n reach Lua through the same call.
		LuaScriptMgr.Push(L, e);
		// One result, the converted value. The original number still sits in slot 1 beneath it,
		// but Lua takes only the top value.
		return 1;
	}
}
