using System;
using LuaInterface;

/// <summary>
/// Exposes RewardFrom to Lua as a table named "RewardFrom". Each member is a function that returns
/// one enum value, and IntToEnum turns a number back into the enum.
/// </summary>
public class RewardFromWrap
{
	/// <summary>
	/// Filled once by the static constructor. The runtime runs that constructor before Register
	/// first touches the class, so the array is never null when Register reads it.
	/// </summary>
	private static LuaMethod[] enums;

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

	private static LuaCSFunction intToEnumFunc;

	public static void Register(IntPtr L)
	{
		// Only methods are passed, with no fields. Scripts therefore reach every enum member
		// through its function entry.
		LuaScriptMgr.RegisterLib(L, "RewardFrom", typeof(RewardFrom), RewardFromWrap.enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUnknown(IntPtr L)
	{
		// Every getter pushes a single enum value and returns 1, the number of Lua results.
		LuaScriptMgr.Push(L, RewardFrom.Unknown);
		return 1;
	}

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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetExpeditionQuick(IntPtr L)
	{
		LuaScriptMgr.Push(L, RewardFrom.ExpeditionQuick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives 0 for a non-number argument, so such input maps to the enum value 0.
		// The int cast truncates, so 4.7 becomes 4.
		int value = (int)LuaDLL.lua_tonumber(L, 1);
		// Casting an int to an enum does no range check. A number outside the declared members
		// still produces a RewardFrom holding that raw value.
		RewardFrom en = (RewardFrom)value;
		LuaScriptMgr.Push(L, en);
		return 1;
	}

	/// <summary>
	/// The table is built in the static constructor rather than in Register, so it exists before
	/// any call site asks for it.
	/// </summary>
	static RewardFromWrap()
	{
		// The size is 26 members plus IntToEnum. Adding a member to RewardFrom means raising this
		// count, adding a getter and a cached delegate, and filling one more slot; otherwise the
		// new member stays invisible to scripts.
		LuaMethod[] methods = new LuaMethod[27];
		ref LuaMethod ptr = ref methods[0];
		// Each delegate is kept in a static field. The same instance is then held for as long as
		// the class lives and stays reachable for native callbacks.
		if (RewardFromWrap.unknownFunc == null)
		{
			RewardFromWrap.unknownFunc = new LuaCSFunction(RewardFromWrap.GetUnknown);
		}
		// The string is the key scripts index, so it must match the member name used in Lua, such
		// as RewardFrom.Unknown.
		ptr = new LuaMethod("Unknown", RewardFromWrap.unknownFunc);
		ref LuaMethod ptr2 = ref methods[1];
		if (RewardFromWrap.sevenDaysFunc == null)
		{
			RewardFromWrap.sevenDaysFunc = new LuaCSFunction(RewardFromWrap.GetSevenDays);
		}
		ptr2 = new LuaMethod("SevenDays", RewardFromWrap.sevenDaysFunc);
		ref LuaMethod ptr3 = ref methods[2];
		if (RewardFromWrap.shippingTradeFunc == null)
		{
			RewardFromWrap.shippingTradeFunc = new LuaCSFunction(RewardFromWrap.GetShippingTrade);
		}
		ptr3 = new LuaMethod("ShippingTrade", RewardFromWrap.shippingTradeFunc);
		ref LuaMethod ptr4 = ref methods[3];
		if (RewardFromWrap.guildTrainingFunc == null)
		{
			RewardFromWrap.guildTrainingFunc = new LuaCSFunction(RewardFromWrap.GetGuildTraining);
		}
		ptr4 = new LuaMethod("GuildTraining", RewardFromWrap.guildTrainingFunc);
		ref LuaMethod ptr5 = ref methods[4];
		if (RewardFromWrap.vipGiftFunc == null)
		{
			RewardFromWrap.vipGiftFunc = new LuaCSFunction(RewardFromWrap.GetVipGift);
		}
		ptr5 = new LuaMethod("VipGift", RewardFromWrap.vipGiftFunc);
		ref LuaMethod ptr6 = ref methods[5];
		if (RewardFromWrap.fundGiftFunc == null)
		{
			RewardFromWrap.fundGiftFunc = new LuaCSFunction(RewardFromWrap.GetFundGift);
		}
		ptr6 = new LuaMethod("FundGift", RewardFromWrap.fundGiftFunc);
		ref LuaMethod ptr7 = ref methods[6];
		if (RewardFromWrap.treasureLotteryFunc == null)
		{
			RewardFromWrap.treasureLotteryFunc = new LuaCSFunction(RewardFromWrap.GetTreasureLottery);
		}
		ptr7 = new LuaMethod("TreasureLottery", RewardFromWrap.treasureLotteryFunc);
		ref LuaMethod ptr8 = ref methods[7];
		if (RewardFromWrap.lotteryFunc == null)
		{
			RewardFromWrap.lotteryFunc = new LuaCSFunction(RewardFromWrap.GetLottery);
		}
		ptr8 = new LuaMethod("Lottery", RewardFromWrap.lotteryFunc);
		ref LuaMethod ptr9 = ref methods[8];
		if (RewardFromWrap.buyFunc == null)
		{
			RewardFromWrap.buyFunc = new LuaCSFunction(RewardFromWrap.GetBuy);
		}
		ptr9 = new LuaMethod("Buy", RewardFromWrap.buyFunc);
		ref LuaMethod ptr10 = ref methods[9];
		if (RewardFromWrap.balanceActiveSceneFunc == null)
		{
			RewardFromWrap.balanceActiveSceneFunc = new LuaCSFunction(RewardFromWrap.GetBalanceActiveScene);
		}
		ptr10 = new LuaMethod("BalanceActiveScene", RewardFromWrap.balanceActiveSceneFunc);
		ref LuaMethod ptr11 = ref methods[10];
		if (RewardFromWrap.endChallengeDungeonFunc == null)
		{
			RewardFromWrap.endChallengeDungeonFunc = new LuaCSFunction(RewardFromWrap.GetEndChallengeDungeon);
		}
		ptr11 = new LuaMethod("EndChallengeDungeon", RewardFromWrap.endChallengeDungeonFunc);
		ref LuaMethod ptr12 = ref methods[11];
		if (RewardFromWrap.endDungeonFunc == null)
		{
			RewardFromWrap.endDungeonFunc = new LuaCSFunction(RewardFromWrap.GetEndDungeon);
		}
		ptr12 = new LuaMethod("EndDungeon", RewardFromWrap.endDungeonFunc);
		ref LuaMethod ptr13 = ref methods[12];
		if (RewardFromWrap.sweepChallengeDungeonFunc == null)
		{
			RewardFromWrap.sweepChallengeDungeonFunc = new LuaCSFunction(RewardFromWrap.GetSweepChallengeDungeon);
		}
		ptr13 = new LuaMethod("SweepChallengeDungeon", RewardFromWrap.sweepChallengeDungeonFunc);
		ref LuaMethod ptr14 = ref methods[13];
		if (RewardFromWrap.sweepDungeonFunc == null)
		{
			RewardFromWrap.sweepDungeonFunc = new LuaCSFunction(RewardFromWrap.GetSweepDungeon);
		}
		ptr14 = new LuaMethod("SweepDungeon", RewardFromWrap.sweepDungeonFunc);
		ref LuaMethod ptr15 = ref methods[14];
		if (RewardFromWrap.activeSuperChallengeFunc == null)
		{
			RewardFromWrap.activeSuperChallengeFunc = new LuaCSFunction(RewardFromWrap.GetActiveSuperChallenge);
		}
		ptr15 = new LuaMethod("ActiveSuperChallenge", RewardFromWrap.activeSuperChallengeFunc);
		ref LuaMethod ptr16 = ref methods[15];
		if (RewardFromWrap.taskFunc == null)
		{
			RewardFromWrap.taskFunc = new LuaCSFunction(RewardFromWrap.GetTask);
		}
		ptr16 = new LuaMethod("Task", RewardFromWrap.taskFunc);
		ref LuaMethod ptr17 = ref methods[16];
		if (RewardFromWrap.taskAllFunc == null)
		{
			RewardFromWrap.taskAllFunc = new LuaCSFunction(RewardFromWrap.GetTaskAll);
		}
		ptr17 = new LuaMethod("TaskAll", RewardFromWrap.taskAllFunc);
		ref LuaMethod ptr18 = ref methods[17];
		if (RewardFromWrap.sevenDaysBuyFunc == null)
		{
			RewardFromWrap.sevenDaysBuyFunc = new LuaCSFunction(RewardFromWrap.GetSevenDaysBuy);
		}
		ptr18 = new LuaMethod("SevenDaysBuy", RewardFromWrap.sevenDaysBuyFunc);
		ref LuaMethod ptr19 = ref methods[18];
		if (RewardFromWrap.sceneRewardFunc == null)
		{
			RewardFromWrap.sceneRewardFunc = new LuaCSFunction(RewardFromWrap.GetSceneReward);
		}
		ptr19 = new LuaMethod("SceneReward", RewardFromWrap.sceneRewardFunc);
		ref LuaMethod ptr20 = ref methods[19];
		if (RewardFromWrap.levelBoxFunc == null)
		{
			RewardFromWrap.levelBoxFunc = new LuaCSFunction(RewardFromWrap.GetLevelBox);
		}
		ptr20 = new LuaMethod("LevelBox", RewardFromWrap.levelBoxFunc);
		ref LuaMethod ptr21 = ref methods[20];
		if (RewardFromWrap.treasureShipGameFunc == null)
		{
			RewardFromWrap.treasureShipGameFunc = new LuaCSFunction(RewardFromWrap.GetTreasureShipGame);
		}
		ptr21 = new LuaMethod("TreasureShipGame", RewardFromWrap.treasureShipGameFunc);
		ref LuaMethod ptr22 = ref methods[21];
		if (RewardFromWrap.theWorldOfAdventureFunc == null)
		{
			RewardFromWrap.theWorldOfAdventureFunc = new LuaCSFunction(RewardFromWrap.GetTheWorldOfAdventure);
		}
		ptr22 = new LuaMethod("TheWorldOfAdventure", RewardFromWrap.theWorldOfAdventureFunc);
		ref LuaMethod ptr23 = ref methods[22];
		if (RewardFromWrap.treasureMeltFunc == null)
		{
			RewardFromWrap.treasureMeltFunc = new LuaCSFunction(RewardFromWrap.GetTreasureMelt);
		}
		ptr23 = new LuaMethod("TreasureMelt", RewardFromWrap.treasureMeltFunc);
		ref LuaMethod ptr24 = ref methods[23];
		if (RewardFromWrap.badgeCombineFunc == null)
		{
			RewardFromWrap.badgeCombineFunc = new LuaCSFunction(RewardFromWrap.GetBadgeCombine);
		}
		ptr24 = new LuaMethod("BadgeCombine", RewardFromWrap.badgeCombineFunc);
		ref LuaMethod ptr25 = ref methods[24];
		if (RewardFromWrap.crystalCombineFunc == null)
		{
			RewardFromWrap.crystalCombineFunc = new LuaCSFunction(RewardFromWrap.GetCrystalCombine);
		}
		ptr25 = new LuaMethod("CrystalCombine", RewardFromWrap.crystalCombineFunc);
		ref LuaMethod ptr26 = ref methods[25];
		if (RewardFromWrap.expeditionQuickFunc == null)
		{
			RewardFromWrap.expeditionQuickFunc = new LuaCSFunction(RewardFromWrap.GetExpeditionQuick);
		}
		ptr26 = new LuaMethod("ExpeditionQuick", RewardFromWrap.expeditionQuickFunc);
		ref LuaMethod ptr27 = ref methods[26];
		if (RewardFromWrap.intToEnumFunc == null)
		{
			RewardFromWrap.intToEnumFunc = new LuaCSFunction(RewardFromWrap.IntToEnum);
		}
		// IntToEnum sits in the last slot. Its position does not matter to lookup, but the array
		// length must count it.
		ptr27 = new LuaMethod("IntToEnum", RewardFromWrap.intToEnumFunc);
		// Publishes the finished array only after every slot is assigned, so Register never sees a
		// partly filled table.
		RewardFromWrap.enums = methods;
	}
}
