/*
 * Exposes DataTableMgr's table lookups and table-management calls to Lua as static callbacks.
 * Every callback runs the same steps: check how many values are on the Lua stack, fetch the
 * DataTableMgr instance from slot 1, read the remaining slots as arguments, call the matching
 * instance method, and push any result back. The expected count always includes the self slot, so
 * a Lua call such as mgr:GetLoadTable(5) fills two slots. Numeric arguments arrive as Lua numbers
 * and are cast to int. Each callback returns the number of values it pushed: 1 for most, 0 for
 * Dispose and ConvertJsonData2Table, and 2 for WriteTable.
 */
using System;
using LuaInterface;

public partial class DataTableMgrWrap
{
	/// <summary>
	/// MonoPInvokeCallback with the LuaCSFunction delegate type lets ahead-of-time builds hand this
	/// static method to native Lua as a C function pointer. That is why it receives only the raw
	/// state pointer and reads every argument off the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQuest7DaysItem(IntPtr L)
	{
		// Three slots are expected: the manager at 1 and two integer keys at 2 and 3.
		// CheckArgsCount rejects any other count before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// The (int) cast truncates the Lua number toward zero, so 4.9 becomes 4 and -1.5 becomes
		// -1. A non-integral key from Lua therefore looks up a different key than the one written.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The keys are forwarded in stack order, slot 2 first. Swapping them on the Lua side
		// changes which item is looked up.
		QuestSevenDaysItem o = obj.GetQuest7DaysItem(arg0, arg1);
		// Exactly one value is pushed, which matches the return of 1, so Lua sees the looked-up
		// object as the call's single result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLotteryGroupTable(IntPtr L)
	{
		// A single-key lookup: self plus one integer id, two slots in total.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LotteryGroupTable o = obj.GetLotteryGroupTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActivityLotteryTable(IntPtr L)
	{
		// Same shape as GetLotteryGroupTable: the id in slot 2 is truncated to int, forwarded
		// unchanged, and the result is pushed as one object.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ActivityLotteryTable o = obj.GetActivityLotteryTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActivityLotteryItemTable(IntPtr L)
	{
		// The activity lottery item and score lookups below repeat this one-id pattern; only the
		// manager method and the result type differ.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ActivityLotteryItemTable o = obj.GetActivityLotteryItemTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActivityLotteryScoreTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ActivityLotteryScoreTable o = obj.GetActivityLotteryScoreTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipLotteryTable(IntPtr L)
	{
		// The equip lottery trio (table, item, score) mirrors the activity lottery trio above,
		// each taking one id from slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipLotteryTable o = obj.GetEquipLotteryTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipLotteryItemTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipLotteryItemTable o = obj.GetEquipLotteryItemTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEquipLotteryScoreTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		EquipLotteryScoreTable o = obj.GetEquipLotteryScoreTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLotteryItemTable(IntPtr L)
	{
		// Lottery item, item group and favourable lookups each forward one truncated id and hand
		// the manager's result straight to PushObject.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LotteryItemTable o = obj.GetLotteryItemTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLotteryItemGroupTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LotteryItemGroupTable o = obj.GetLotteryItemGroupTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLotteryFavourableTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LotteryFavourableTable o = obj.GetLotteryFavourableTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLoadTable(IntPtr L)
	{
		// Traced: mgr:GetLoadTable(3) leaves mgr at slot 1 and 3 at slot 2, so arg0 is 3 and the
		// LoadTable returned for id 3 is pushed as the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LoadTable o = obj.GetLoadTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActionEventTable(IntPtr L)
	{
		// One integer id in, one ActionEventTable object out. Nothing else is read from the stack.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ActionEventTable o = obj.GetActionEventTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVipActivityRouletteRewardTable(IntPtr L)
	{
		// The two VIP roulette lookups, reward here and base below, both take one id and push one
		// object.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VipActivityRouletteRewardTable o = obj.GetVipActivityRouletteRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVipActivityRouletteTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		VipActivityRouletteTable o = obj.GetVipActivityRouletteTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetExploreFightGroupTable(IntPtr L)
	{
		// Like GetQuest7DaysItem, this lookup takes two integer keys, so the expected count is 3
		// rather than 2.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		ExploreFightGroupTable o = obj.GetExploreFightGroupTable(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetExploreFightInfoTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		// Both keys are truncated independently, so (2.5, 7.9) reaches the manager as (2, 7).
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		ExploreFightInfoTable o = obj.GetExploreFightInfoTable(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TableExisted(IntPtr L)
	{
		// This callback takes a table name instead of a numeric id; GetLuaString reads slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.TableExisted(arg0);
		// Push with a bool gives Lua a plain boolean, not an object handle like the lookups above.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TableRegistered(IntPtr L)
	{
		// Same name-in, bool-out shape as TableExisted, but the answer comes from the separate
		// TableRegistered method.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.TableRegistered(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Only self is expected. Nothing is pushed, so the return is 0 and the Lua call yields no
		// values.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseTable(IntPtr L)
	{
		// Six slots, read in this order: self, a table name, an array, two integers and a flag.
		// All five values after self are forwarded to ParseTable in the same order.
		LuaScriptMgr.CheckArgsCount(L, 6);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// GetArrayNumber<byte> turns the Lua-side array in slot 3 into the byte[] that ParseTable
		// receives.
		byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// The two integers after the buffer become ParseTable's third and fourth parameters. Their
		// order on the Lua side must match that signature.
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		// The manager's bool result is pushed as the single return value.
		bool o = obj.ParseTable(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertJsonData2Table(IntPtr L)
	{
		// Four slots: self, a name, any value and a flag. The method is void, so the callback ends
		// with return 0.
		LuaScriptMgr.CheckArgsCount(L, 4);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// GetVarObject accepts whatever kind of Lua value sits in slot 3 and passes it on as
		// object; how its contents are read is left to the manager.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ConvertJsonData2Table(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteTable(IntPtr L)
	{
		// Three slots: self, a table name and a Stream object.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// GetNetObject with typeof(Stream) reads slot 3 as a Stream.
		System.IO.Stream arg1 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 3, typeof(System.IO.Stream));
		// WriteTable takes the stream by ref, so after this call arg1 may refer to a different
		// Stream than the one Lua passed in.
		bool o = obj.WriteTable(arg0, ref arg1);
		LuaScriptMgr.Push(L, o);
		// The stream is pushed after the call, which returns the ref-updated reference. Push order
		// fixes Lua's result order, bool first and stream second, as in local ok, s =
		// mgr:WriteTable(name, stream).
		LuaScriptMgr.PushObject(L, arg1);
		// Two values were pushed, so the return is 2. Returning fewer would drop the stream from
		// Lua's results.
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTableByName(IntPtr L)
	{
		// The whole id-keyed Dictionary for the named table is pushed as one object through
		// PushObject, the same as the single-row lookups.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Collections.Generic.Dictionary<int,TableBase> o = obj.GetTableByName(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBlackMarketOpenTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Lua calls this GetBlackMarketOpenTable while the value it receives is an
		// ActivityBlackMarketOpenTable; only the method name is visible on the Lua side.
		ActivityBlackMarketOpenTable o = obj.GetBlackMarketOpenTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBlackMarketTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same naming split as the open-table lookup: GetBlackMarketTable returns an
		// ActivityBlackMarketTable.
		ActivityBlackMarketTable o = obj.GetBlackMarketTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBadgeTableItem(IntPtr L)
	{
		// Two integer keys, so the expected count is 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		BadgeTableItem o = obj.GetBadgeTableItem(arg0, arg1);
		// This is the only callback here that pushes its result with PushValue instead of
		// PushObject. Any change to that call has to match how BadgeTableItem is declared.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTreasureGameIslandTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The treasure island and the experience, magic clash and gold scene lookups that follow
		// all use the one-id, one-object pattern.
		TreasureGameIslandTable o = obj.GetTreasureGameIslandTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetExperienceSceneTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ExperienceSceneTable o = obj.GetExperienceSceneTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMagicClashSceneTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		MagicClashSceneTable o = obj.GetMagicClashSceneTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGoldSceneTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		GoldSceneTable o = obj.GetGoldSceneTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGoldClashRewardsTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The gold and magic clash reward lookups each take one id and push one object.
		GoldClashRewardsTable o = obj.GetGoldClashRewardsTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMagicClashRewardsTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		MagicClashRewardsTable o = obj.GetMagicClashRewardsTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuckyRouletteTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns a LuckyRouletteTable. The call below returns a different type,
		// LuckyRouletteTables, though both take one int id.
		LuckyRouletteTable o = obj.GetLuckyRouletteTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuckyRouletteTable2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetLuckyRouletteTable2 is a separate manager method; Lua must call it by this exact name
		// to get the LuckyRouletteTables result.
		LuckyRouletteTables o = obj.GetLuckyRouletteTable2(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBossStageRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The boss stage reward and recharge rank reward lookups each take one id.
		BossStageRewardTable o = obj.GetBossStageRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRechargeRankRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		RechargeRankRewardTable o = obj.GetRechargeRankRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRankRewards(IntPtr L)
	{
		// Two integer keys are forwarded to GetRankRewards, so the expected count is 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The result is a List of stRechargeRankRewardParam, pushed as one object rather than as
		// separate values.
		System.Collections.Generic.List<RechargeRankRewardTable.stRechargeRankRewardParam> o = obj.GetRankRewards(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRechargePointRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The recharge point reward and rank config lookups both read one truncated id.
		RechargePointRewardTable o = obj.GetRechargePointRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRechargeRankConfigTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		RechargeRankConfigTable o = obj.GetRechargeRankConfigTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNewTurnTableRankRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The new turntable rank reward, base config, point reward and special reward config
		// lookups share this one-id shape.
		NewTurnTableRankRewardTable o = obj.GetNewTurnTableRankRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNewTurnTableBaseConfigTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		NewTurnTableBaseConfigTable o = obj.GetNewTurnTableBaseConfigTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNewTurnTablePointRewardTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		NewTurnTablePointRewardTable o = obj.GetNewTurnTablePointRewardTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNewTurnTableSpecialRewardConfigTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		NewTurnTableSpecialRewardConfigTable o = obj.GetNewTurnTableSpecialRewardConfigTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNewTurnTableSpecialRewards(IntPtr L)
	{
		// Two keys again, so the expected count is 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The List of stSpecialstRewardParam is pushed whole as one object, as with
		// GetRankRewards.
		System.Collections.Generic.List<NewTurnTableSpecialRewardConfigTable.stSpecialstRewardParam> o = obj.GetNewTurnTableSpecialRewards(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeroicIllustrationsTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The heroic illustrations and seckill item and time lookups each take one id and push one
		// object.
		HeroicIllustrationsTable o = obj.GetHeroicIllustrationsTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSeckillItemTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SeckillItemTable o = obj.GetSeckillItemTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSeckillTimeTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		SeckillTimeTable o = obj.GetSeckillTimeTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSeckillTimeDay(IntPtr L)
	{
		// No arguments beyond self, so the expected count is 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int o = obj.GetSeckillTimeDay();
		// The int result goes out through Push, so Lua receives a plain number, not an object
		// handle.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNewShouChongTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The remaining lookups (new ShouChong, treasure game scene, badge attribute, enchant)
		// each read one id from slot 2 and push one object.
		NewShouChongTable o = obj.GetNewShouChongTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTreasureGameSceneTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		TreasureGameSceneTable o = obj.GetTreasureGameSceneTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBadgeAttrTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		BadgeAttrTable o = obj.GetBadgeAttrTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnchantTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataTableMgr obj = (DataTableMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataTableMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// One truncated id in, one EnchantTable object out, which matches the return of 1.
		EnchantTable o = obj.GetEnchantTable(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
