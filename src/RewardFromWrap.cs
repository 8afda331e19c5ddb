/*
 * Exposes the RewardFrom enum to Lua as a library named RewardFrom. The static constructor builds
 * a 27-entry LuaMethod array: 26 entries that each return one named RewardFrom constant, followed
 * by IntToEnum, which turns a number into a RewardFrom value. The array is stored in enums, and
 * Register passes it to LuaScriptMgr.RegisterLib. The runtime runs the static constructor before
 * Register's body executes, so enums is always filled by the time it is registered. Each callback
 * receives the Lua state pointer, pushes exactly one value and returns 1.
 */
using System;
using LuaInterface;

public class RewardFromWrap
{
	/// <summary>
	/// Built once in the static constructor in a fixed order: index 0 is Unknown, index 25 is
	/// ExpeditionQuick and index 26 is IntToEnum. Register passes this same array on every call.
	/// </summary>
	private static LuaMethod[] enums;

	/// <summary>
	/// Delegate caches, one for each entry of enums. Each is created in the static constructor if
	/// still null and kept in a static field, so the delegate stays reachable while native code
	/// holds it.
	/// </summary>
	private static LuaCSFunction unknownFunc;

	private static LuaCSFunction sevenDaysFunc;

	private static LuaCSFunction shippingTradeFunc;

	private static LuaCSFunction guildTrainingFunc;

	private static LuaCSFunction vipGiftFunc;

	private static LuaCSFunction fundGiftFunc;

	private static LuaCSFunction treasureLotteryFunc;

	private static LuaCSFunction lotteryFunc;

	private static LuaCSFunction buyFunc;

	private static LuaCSFunction balanceActiveSceneFunc;

	private static LuaCSFunction endChallengeDungeonFunc;

	private static LuaCSFunction endDungeonFunc;

	private static LuaCSFunction sweepChallengeDungeonFunc;

	private static LuaCSFunction sweepDungeonFunc;

	private static LuaCSFunction activeSuperChallengeFunc;

	private static LuaCSFunction taskFunc;

	private static LuaCSFunction taskAllFunc;

	private static LuaCSFunction sevenDaysBuyFunc;

	private static LuaCSFunction sceneRewardFunc;

	private static LuaCSFunction levelBoxFunc;

	private static LuaCSFunction treasureShipGameFunc;

	private static LuaCSFunction theWorldOfAdventureFunc;

	private static LuaCSFunction treasureMeltFunc;

	private static LuaCSFunction badgeCombineFunc;

	private static LuaCSFunction crystalCombineFunc;

	private static LuaCSFunction expeditionQuickFunc;

	/// <summary>
	/// Cache for IntToEnum, the only callback in this class that reads an argument from the stack.
	/// </summary>
	private static LuaCSFunction intToEnumFunc;

	/// <summary>
	/// Registers the method list only; no fields are passed for the enum. Repeated calls register
	/// the same array and the same delegates, because the static constructor runs once per
	/// application domain.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "RewardFrom", typeof(RewardFrom), RewardFromWrap.enums);
	}

	/// <summary>
	/// Each Get method below ignores the stack contents, pushes its RewardFrom constant through
	/// LuaScriptMgr.Push and returns 1, the count of results. It is registered under a Lua name
	/// equal to the constant's name, here slot 0, Unknown.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUnknown(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.Unknown);
		return 1;
	}

	/// <summary>
	/// Registered at enums[1] as SevenDays. It is a separate entry from SevenDaysBuy at enums[17].
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSevenDays(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.SevenDays);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetShippingTrade(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.ShippingTrade);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGuildTraining(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.GuildTraining);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVipGift(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.VipGift);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFundGift(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.FundGift);
		return 1;
	}

	/// <summary>
	/// Registered at enums[6] as TreasureLottery, next to Lottery at enums[7]. Each has its own
	/// delegate and cache field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTreasureLottery(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.TreasureLottery);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLottery(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.Lottery);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBuy(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.Buy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBalanceActiveScene(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.BalanceActiveScene);
		return 1;
	}

	/// <summary>
	/// Registered at enums[10]. EndDungeon, SweepChallengeDungeon and SweepDungeon follow at slots
	/// 11 to 13.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEndChallengeDungeon(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.EndChallengeDungeon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEndDungeon(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.EndDungeon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSweepChallengeDungeon(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.SweepChallengeDungeon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSweepDungeon(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.SweepDungeon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetActiveSuperChallenge(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.ActiveSuperChallenge);
		return 1;
	}

	/// <summary>
	/// Registered at enums[15] as Task, followed by TaskAll at enums[16].
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTask(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.Task);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTaskAll(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.TaskAll);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSevenDaysBuy(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.SevenDaysBuy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSceneReward(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.SceneReward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLevelBox(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.LevelBox);
		return 1;
	}

	/// <summary>
	/// Registered at enums[20] as TreasureShipGame.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTreasureShipGame(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.TreasureShipGame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTheWorldOfAdventure(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.TheWorldOfAdventure);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTreasureMelt(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.TreasureMelt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBadgeCombine(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.BadgeCombine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCrystalCombine(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.CrystalCombine);
		return 1;
	}

	/// <summary>
	/// Registered at enums[25], the last named constant before the converter slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExpeditionQuick(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.ExpeditionQuick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Reads stack index 1 with lua_tonumber, which yields 0 when the value is neither a number
		// nor a numeric string. The result is then truncated toward zero, so 4.7 becomes 4 and
		// -2.9 becomes -2.
		int value = (int)LuaDLL.lua_tonumber(L, 1);
		// The enum cast does not check membership, so any int, such as 999, yields a RewardFrom
		// value even if no named constant has it. Lua callers that need a known constant must
		// check the result themselves.
		RewardFrom en = (RewardFrom)value;
		LuaScriptMgr.Push(L, en);
		return 1;
	}

	/// <summary>
	/// Runs once, before the first access to any static member of RewardFromWrap, including the
	/// call to Register. Each block below points a ref local at the next array slot, creates that
	/// slot's delegate if its cache is null, and stores a LuaMethod that pairs the Lua name with
	/// the delegate.
	/// </summary>
	static RewardFromWrap()
	{
		// 27 slots: 26 named constants plus IntToEnum. Exposing another RewardFrom member needs a
		// larger array, a new slot block, a Get method and a cache field. Any slot left unassigned
		// keeps its default value.
		LuaMethod[] methods = new LuaMethod[27];
		ref LuaMethod unknownSlot = ref methods[0];
		if (RewardFromWrap.unknownFunc == null)
		{
			RewardFromWrap.unknownFunc = new LuaCSFunction(RewardFromWrap.GetUnknown);
		}
		unknownSlot = new LuaMethod("Unknown", RewardFromWrap.unknownFunc);
		ref LuaMethod sevenDaysSlot = ref methods[1];
		if (RewardFromWrap.sevenDaysFunc == null)
		{
			RewardFromWrap.sevenDaysFunc = new LuaCSFunction(RewardFromWrap.GetSevenDays);
		}
		sevenDaysSlot = new LuaMethod("SevenDays", RewardFromWrap.sevenDaysFunc);
		ref LuaMethod shippingTradeSlot = ref methods[2];
		if (RewardFromWrap.shippingTradeFunc == null)
		{
			RewardFromWrap.shippingTradeFunc = new LuaCSFunction(RewardFromWrap.GetShippingTrade);
		}
		shippingTradeSlot = new LuaMethod("ShippingTrade", RewardFromWrap.shippingTradeFunc);
		ref LuaMethod guildTrainingSlot = ref methods[3];
		if (RewardFromWrap.guildTrainingFunc == null)
		{
			RewardFromWrap.guildTrainingFunc = new LuaCSFunction(RewardFromWrap.GetGuildTraining);
		}
		guildTrainingSlot = new LuaMethod("GuildTraining", RewardFromWrap.guildTrainingFunc);
		ref LuaMethod vipGiftSlot = ref methods[4];
		if (RewardFromWrap.vipGiftFunc == null)
		{
			RewardFromWrap.vipGiftFunc = new LuaCSFunction(RewardFromWrap.GetVipGift);
		}
		vipGiftSlot = new LuaMethod("VipGift", RewardFromWrap.vipGiftFunc);
		ref LuaMethod fundGiftSlot = ref methods[5];
		if (RewardFromWrap.fundGiftFunc == null)
		{
			RewardFromWrap.fundGiftFunc = new LuaCSFunction(RewardFromWrap.GetFundGift);
		}
		fundGiftSlot = new LuaMethod("FundGift", RewardFromWrap.fundGiftFunc);
		ref LuaMethod treasureLotterySlot = ref methods[6];
		if (RewardFromWrap.treasureLotteryFunc == null)
		{
			RewardFromWrap.treasureLotteryFunc = new LuaCSFunction(RewardFromWrap.GetTreasureLottery);
		}
		treasureLotterySlot = new LuaMethod("TreasureLottery", RewardFromWrap.treasureLotteryFunc);
		ref LuaMethod lotterySlot = ref methods[7];
		if (RewardFromWrap.lotteryFunc == null)
		{
			RewardFromWrap.lotteryFunc = new LuaCSFunction(RewardFromWrap.GetLottery);
		}
		lotterySlot = new LuaMethod("Lottery", RewardFromWrap.lotteryFunc);
		ref LuaMethod buySlot = ref methods[8];
		if (RewardFromWrap.buyFunc == null)
		{
			RewardFromWrap.buyFunc = new LuaCSFunction(RewardFromWrap.GetBuy);
		}
		buySlot = new LuaMethod("Buy", RewardFromWrap.buyFunc);
		// Slots 9 onward follow the same order as the Get methods above, and each slot's index
		// fixes where that entry sits in enums.
		ref LuaMethod balanceActiveSceneSlot = ref methods[9];
		if (RewardFromWrap.balanceActiveSceneFunc == null)
		{
			RewardFromWrap.balanceActiveSceneFunc = new LuaCSFunction(RewardFromWrap.GetBalanceActiveScene);
		}
		balanceActiveSceneSlot = new LuaMethod("BalanceActiveScene", RewardFromWrap.balanceActiveSceneFunc);
		ref LuaMethod endChallengeDungeonSlot = ref methods[10];
		if (RewardFromWrap.endChallengeDungeonFunc == null)
		{
			RewardFromWrap.endChallengeDungeonFunc = new LuaCSFunction(RewardFromWrap.GetEndChallengeDungeon);
		}
		endChallengeDungeonSlot = new LuaMethod("EndChallengeDungeon", RewardFromWrap.endChallengeDungeonFunc);
		ref LuaMethod endDungeonSlot = ref methods[11];
		if (RewardFromWrap.endDungeonFunc == null)
		{
			RewardFromWrap.endDungeonFunc = new LuaCSFunction(RewardFromWrap.GetEndDungeon);
		}
		endDungeonSlot = new LuaMethod("EndDungeon", RewardFromWrap.endDungeonFunc);
		ref LuaMethod sweepChallengeDungeonSlot = ref methods[12];
		if (RewardFromWrap.sweepChallengeDungeonFunc == null)
		{
			RewardFromWrap.sweepChallengeDungeonFunc = new LuaCSFunction(RewardFromWrap.GetSweepChallengeDungeon);
		}
		sweepChallengeDungeonSlot = new LuaMethod("SweepChallengeDungeon", RewardFromWrap.sweepChallengeDungeonFunc);
		ref LuaMethod sweepDungeonSlot = ref methods[13];
		if (RewardFromWrap.sweepDungeonFunc == null)
		{
			RewardFromWrap.sweepDungeonFunc = new LuaCSFunction(RewardFromWrap.GetSweepDungeon);
		}
		sweepDungeonSlot = new LuaMethod("SweepDungeon", RewardFromWrap.sweepDungeonFunc);
		ref LuaMethod activeSuperChallengeSlot = ref methods[14];
		if (RewardFromWrap.activeSuperChallengeFunc == null)
		{
			RewardFromWrap.activeSuperChallengeFunc = new LuaCSFunction(RewardFromWrap.GetActiveSuperChallenge);
		}
		activeSuperChallengeSlot = new LuaMethod("ActiveSuperChallenge", RewardFromWrap.activeSuperChallengeFunc);
		ref LuaMethod taskSlot = ref methods[15];
		if (RewardFromWrap.taskFunc == null)
		{
			RewardFromWrap.taskFunc = new LuaCSFunction(RewardFromWrap.GetTask);
		}
		taskSlot = new LuaMethod("Task", RewardFromWrap.taskFunc);
		ref LuaMethod taskAllSlot = ref methods[16];
		if (RewardFromWrap.taskAllFunc == null)
		{
			RewardFromWrap.taskAllFunc = new LuaCSFunction(RewardFromWrap.GetTaskAll);
		}
		taskAllSlot = new LuaMethod("TaskAll", RewardFromWrap.taskAllFunc);
		// Slot 17 holds SevenDaysBuy, which is registered under its own name even though its name
		// shares a prefix with SevenDays at slot 1.
		ref LuaMethod sevenDaysBuySlot = ref methods[17];
		if (RewardFromWrap.sevenDaysBuyFunc == null)
		{
			RewardFromWrap.sevenDaysBuyFunc = new LuaCSFunction(RewardFromWrap.GetSevenDaysBuy);
		}
		sevenDaysBuySlot = new LuaMethod("SevenDaysBuy", RewardFromWrap.sevenDaysBuyFunc);
		ref LuaMethod sceneRewardSlot = ref methods[18];
		if (RewardFromWrap.sceneRewardFunc == null)
		{
			RewardFromWrap.sceneRewardFunc = new LuaCSFunction(RewardFromWrap.GetSceneReward);
		}
		sceneRewardSlot = new LuaMethod("SceneReward", RewardFromWrap.sceneRewardFunc);
		ref LuaMethod levelBoxSlot = ref methods[19];
		if (RewardFromWrap.levelBoxFunc == null)
		{
			RewardFromWrap.levelBoxFunc = new LuaCSFunction(RewardFromWrap.GetLevelBox);
		}
		levelBoxSlot = new LuaMethod("LevelBox", RewardFromWrap.levelBoxFunc);
		ref LuaMethod treasureShipGameSlot = ref methods[20];
		if (RewardFromWrap.treasureShipGameFunc == null)
		{
			RewardFromWrap.treasureShipGameFunc = new LuaCSFunction(RewardFromWrap.GetTreasureShipGame);
		}
		treasureShipGameSlot = new LuaMethod("TreasureShipGame", RewardFromWrap.treasureShipGameFunc);
		ref LuaMethod theWorldOfAdventureSlot = ref methods[21];
		if (RewardFromWrap.theWorldOfAdventureFunc == null)
		{
			RewardFromWrap.theWorldOfAdventureFunc = new LuaCSFunction(RewardFromWrap.GetTheWorldOfAdventure);
		}
		theWorldOfAdventureSlot = new LuaMethod("TheWorldOfAdventure", RewardFromWrap.theWorldOfAdventureFunc);
		ref LuaMethod treasureMeltSlot = ref methods[22];
		if (RewardFromWrap.treasureMeltFunc == null)
		{
			RewardFromWrap.treasureMeltFunc = new LuaCSFunction(RewardFromWrap.GetTreasureMelt);
		}
		treasureMeltSlot = new LuaMethod("TreasureMelt", RewardFromWrap.treasureMeltFunc);
		ref LuaMethod badgeCombineSlot = ref methods[23];
		if (RewardFromWrap.badgeCombineFunc == null)
		{
			RewardFromWrap.badgeCombineFunc = new LuaCSFunction(RewardFromWrap.GetBadgeCombine);
		}
		badgeCombineSlot = new LuaMethod("BadgeCombine", RewardFromWrap.badgeCombineFunc);
		ref LuaMethod crystalCombineSlot = ref methods[24];
		if (RewardFromWrap.crystalCombineFunc == null)
		{
			RewardFromWrap.crystalCombineFunc = new LuaCSFunction(RewardFromWrap.GetCrystalCombine);
		}
		crystalCombineSlot = new LuaMethod("CrystalCombine", RewardFromWrap.crystalCombineFunc);
		ref LuaMethod expeditionQuickSlot = ref methods[25];
		if (RewardFromWrap.expeditionQuickFunc == null)
		{
			RewardFromWrap.expeditionQuickFunc = new LuaCSFunction(RewardFromWrap.GetExpeditionQuick);
		}
		expeditionQuickSlot = new LuaMethod("ExpeditionQuick", RewardFromWrap.expeditionQuickFunc);
		// The last slot, index 26, holds the converter rather than a constant, so the named
		// constants occupy indexes 0 through 25.
		ref LuaMethod intToEnumSlot = ref methods[26];
		if (RewardFromWrap.intToEnumFunc == null)
		{
			RewardFromWrap.intToEnumFunc = new LuaCSFunction(RewardFromWrap.IntToEnum);
		}
		intToEnumSlot = new LuaMethod("IntToEnum", RewardFromWrap.intToEnumFunc);
		// Assigned only after all 27 slots are filled, so Register always receives the complete
		// array.
		RewardFromWrap.enums = methods;
	}
}
