/*
 * Exposes a fixed set of integer event IDs to Lua as read-only values, with one static getter per
 * ID. Each getter is a Lua C function. Lua calls it with its state pointer L, the getter pushes
 * one integer literal onto that state's stack through LuaScriptMgr.Push, and it returns 1 so Lua
 * takes that integer as the call's only result. The getters share no state and read no arguments,
 * so they can be called in any order, any number of times, and always give the same answer. The
 * IDs fall into numbered runs that start at 911 and end at 20002, with gaps between the runs.
 */
using System;
using LuaInterface;

public partial class GameEventIDsWrap {
	/// <summary>
	/// The MonoPInvokeCallback attribute names the LuaCSFunction delegate type. Ahead-of-time
	/// compiled Mono and IL2CPP builds need it to hand a static managed method to native Lua code
	/// as a callback. Without it, those builds cannot produce the native entry point that Lua would
	/// call. Every getter below carries the same attribute and the same static signature for this
	/// reason, so a new getter has to copy both.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_SETTING(IntPtr L) {
		// The ID is written here as a literal rather than read from a shared constant. Renumbering
		// an event therefore means editing the number in this getter as well. No two getters in
		// this part of the class push the same number, and that has to stay true, or Lua could not
		// tell the two events apart.
		LuaScriptMgr.Push(L, 911);
		// Returning 1 tells Lua that exactly one value, the integer just pushed, is the call's
		// result. Returning 0 would make the read see nil. Returning a count larger than the
		// values pushed would hand back extra stack slots as results.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHANGE_LOGO(IntPtr L) {
		LuaScriptMgr.Push(L, 912);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CLOSE_GUILD(IntPtr L) {
		LuaScriptMgr.Push(L, 913);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Get_Building_Info(IntPtr L) {
		LuaScriptMgr.Push(L, 914);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_BUILD_INFO(IntPtr L) {
		LuaScriptMgr.Push(L, 915);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UNION_REWARD_REFRESH(IntPtr L) {
		LuaScriptMgr.Push(L, 916);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_KICK_MEMBER_FRESH(IntPtr L) {
		LuaScriptMgr.Push(L, 917);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHANGE_FRAME(IntPtr L) {
		LuaScriptMgr.Push(L, 918);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DYINFO(IntPtr L) {
		LuaScriptMgr.Push(L, 919);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Guild_Join_Request(IntPtr L) {
		LuaScriptMgr.Push(L, 920);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Guild_Donate_Info(IntPtr L) {
		LuaScriptMgr.Push(L, 921);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Guild_Donate_Result(IntPtr L) {
		LuaScriptMgr.Push(L, 922);
		return 1;
	}

	/// <summary>
	/// The IDs from 911 to 944 run without a gap, one per getter in declaration order. An event
	/// added to this run needs a number past 944 to stay distinct, and 945 to 959 are unused in
	/// this part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_BASE(IntPtr L) {
		LuaScriptMgr.Push(L, 923);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_INFO(IntPtr L) {
		LuaScriptMgr.Push(L, 924);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_GUESS(IntPtr L) {
		LuaScriptMgr.Push(L, 925);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_ENTER_FIELD(IntPtr L) {
		LuaScriptMgr.Push(L, 926);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_START(IntPtr L) {
		LuaScriptMgr.Push(L, 927);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_END(IntPtr L) {
		LuaScriptMgr.Push(L, 928);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_TOTAL_END(IntPtr L) {
		LuaScriptMgr.Push(L, 929);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_MEMBER_DIE(IntPtr L) {
		LuaScriptMgr.Push(L, 930);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_TIME_NOTIFY(IntPtr L) {
		LuaScriptMgr.Push(L, 931);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_FRESH_SUPPORTCOUNT(IntPtr L) {
		LuaScriptMgr.Push(L, 932);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_FIELD_END(IntPtr L) {
		LuaScriptMgr.Push(L, 933);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_BATTLE_LEAVE_FIELD(IntPtr L) {
		LuaScriptMgr.Push(L, 934);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_REFRESH_COMMON_INFO(IntPtr L) {
		LuaScriptMgr.Push(L, 935);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_REFRESH_SELF_COMMON_INFO(IntPtr L) {
		LuaScriptMgr.Push(L, 936);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_REFRESH_MEMBER(IntPtr L) {
		LuaScriptMgr.Push(L, 937);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_ACHIEVEMENT_FRESH_STATUS(IntPtr L) {
		LuaScriptMgr.Push(L, 938);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_HONOR_FRESH_STATUS(IntPtr L) {
		LuaScriptMgr.Push(L, 939);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_HONOR_LEVEL_UP(IntPtr L) {
		LuaScriptMgr.Push(L, 940);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_PERSONAL_TASK_FRESH(IntPtr L) {
		LuaScriptMgr.Push(L, 941);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_GUILD_TASK_FRESH(IntPtr L) {
		LuaScriptMgr.Push(L, 942);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_GUILD_TASK_REGET(IntPtr L) {
		LuaScriptMgr.Push(L, 943);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_GUILD_DUNGEON_TASK_FRESH(IntPtr L) {
		LuaScriptMgr.Push(L, 944);
		return 1;
	}

	/// <summary>
	/// This run starts at 960 rather than 945, leaving 945 to 959 untouched, and continues one by
	/// one up to 973.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BUY_GOLD_SUCCESS(IntPtr L) {
		LuaScriptMgr.Push(L, 960);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BUY_STAMINA_SUCCESS(IntPtr L) {
		LuaScriptMgr.Push(L, 961);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BUY_VIP_BOX(IntPtr L) {
		LuaScriptMgr.Push(L, 962);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BUY_VIP_RECHARGE(IntPtr L) {
		LuaScriptMgr.Push(L, 963);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MONTH_CARD_INFO(IntPtr L) {
		LuaScriptMgr.Push(L, 964);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MONTH_CARD_GET(IntPtr L) {
		LuaScriptMgr.Push(L, 965);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BUY_ENERGY_SUCCESS(IntPtr L) {
		LuaScriptMgr.Push(L, 966);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BUY_DICE_SUCCESS(IntPtr L) {
		LuaScriptMgr.Push(L, 967);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RECHARGE_IN_ZERO(IntPtr L) {
		LuaScriptMgr.Push(L, 968);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_VIP_LEVEL_UP(IntPtr L) {
		LuaScriptMgr.Push(L, 969);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CLOSE_RANDOM_BOX(IntPtr L) {
		LuaScriptMgr.Push(L, 970);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ADJUTANT_FELLOW_CHANGE(IntPtr L) {
		LuaScriptMgr.Push(L, 971);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ADJUTANT_CABIN_LEVEL_UP(IntPtr L) {
		LuaScriptMgr.Push(L, 972);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ADJUTANT_CABIN_CLOSE(IntPtr L) {
		LuaScriptMgr.Push(L, 973);
		return 1;
	}

	/// <summary>
	/// 998 and 999 stand apart from the run that ends at 973. Together with 1000 in the next
	/// getter, they form a short group of three consecutive values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_OPEN_PAGE(IntPtr L) {
		LuaScriptMgr.Push(L, 998);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CLOSE_PAGE(IntPtr L) {
		LuaScriptMgr.Push(L, 999);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_ACTIVTTY_DRAW_CARD(IntPtr L) {
		// 1000 follows 999 directly. It is the last value below the thousands runs that begin at
		// 9000.
		LuaScriptMgr.Push(L, 1000);
		return 1;
	}

	/// <summary>
	/// 9000 to 9003 form a four-value run of their own, well away from both 1000 and 9990.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Data_MgrInit(IntPtr L) {
		LuaScriptMgr.Push(L, 9000);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Data_AllConfigLoaded(IntPtr L) {
		LuaScriptMgr.Push(L, 9001);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Data_LocalConfigLoaded(IntPtr L) {
		LuaScriptMgr.Push(L, 9002);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Data_SystableConfigLoaded(IntPtr L) {
		LuaScriptMgr.Push(L, 9003);
		return 1;
	}

	/// <summary>
	/// 9990 to 9997 form an eight-value run that stops just below 10000. 9998 and 9999 are not
	/// pushed by any getter in this part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_GUILD_DUNGEON_LIST(IntPtr L) {
		LuaScriptMgr.Push(L, 9990);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_GUILD_DUNGEON_INFO(IntPtr L) {
		LuaScriptMgr.Push(L, 9991);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_GUILD_DUNGEON_RANK(IntPtr L) {
		LuaScriptMgr.Push(L, 9992);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_DUNGEON_START(IntPtr L) {
		LuaScriptMgr.Push(L, 9993);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_DUNGEON_END(IntPtr L) {
		LuaScriptMgr.Push(L, 9994);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_GUILD_DUNGEON_RANK_TOP(IntPtr L) {
		LuaScriptMgr.Push(L, 9995);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_RANK_TOP(IntPtr L) {
		LuaScriptMgr.Push(L, 9996);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_GET_BOX(IntPtr L) {
		LuaScriptMgr.Push(L, 9997);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_SUMMON_FELLOW(IntPtr L) {
		// This run begins at 10001, one past the 10000 boundary, and is mostly contiguous up to
		// 10040. Two values inside it are skipped, as noted where the jumps occur.
		LuaScriptMgr.Push(L, 10001);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_QUALITY_UP(IntPtr L) {
		LuaScriptMgr.Push(L, 10002);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_DUNGEON_PASS(IntPtr L) {
		LuaScriptMgr.Push(L, 10003);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_LEAGUE_LV_UP(IntPtr L) {
		LuaScriptMgr.Push(L, 10004);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_LEAGUE_LV_UP_2(IntPtr L) {
		// A getter whose name ends in _2 pushes its own distinct number, here 10005 against 10004
		// for the getter before it, so Lua can tell the paired events apart.
		LuaScriptMgr.Push(L, 10005);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_FELLOW_STAR(IntPtr L) {
		LuaScriptMgr.Push(L, 10006);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_DUNGEON_STAR(IntPtr L) {
		LuaScriptMgr.Push(L, 10007);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_ONLINE_DURATION(IntPtr L) {
		LuaScriptMgr.Push(L, 10008);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_RECEIVE_STAMINA(IntPtr L) {
		LuaScriptMgr.Push(L, 10009);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_DUNGEON_PASS_2(IntPtr L) {
		// 10010 sits between 10009 and 10011 like any other value in the run. The _2 suffix
		// carries no numeric meaning of its own; only the literal decides the ID.
		LuaScriptMgr.Push(L, 10010);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_DUNGEON_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10011);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_ARENA_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10012);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_SKILL_LV_UP_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10013);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_LOTTERY_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10014);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_SHOP_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10015);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_MONTH_CARD(IntPtr L) {
		LuaScriptMgr.Push(L, 10016);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_CURRENCY_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10017);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_DUNGEON_SPECIFIED_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10018);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_DUNGEON_SWEEP_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10019);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_EQUIP_BUILD_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10020);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_ENCHANT_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10021);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_DUNGEON_TIMES_2(IntPtr L) {
		LuaScriptMgr.Push(L, 10022);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_EQUIP_NUMBER(IntPtr L) {
		LuaScriptMgr.Push(L, 10023);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_EQUIP_MASTER_LEVE(IntPtr L) {
		LuaScriptMgr.Push(L, 10024);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_EQUIP_GROUP(IntPtr L) {
		LuaScriptMgr.Push(L, 10025);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_EQUIP_STRENGTH_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10026);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_FELLOW_GREW_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10027);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_EQUIP_STRENGTH_TIMES_2(IntPtr L) {
		LuaScriptMgr.Push(L, 10028);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_EQUIP_REFINE_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10029);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_AREAN_RANK(IntPtr L) {
		LuaScriptMgr.Push(L, 10030);
		return 1;
	}

	/// <summary>
	/// The value jumps from 10030 to 10032 here, so 10031 is not pushed by any getter in this part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_GUILD_CONTRIBUTION_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10032);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_GEM_LEVEL_UP_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10033);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_GEM_BLESS_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10034);
		return 1;
	}

	/// <summary>
	/// 10035 is skipped as well, because 10034 is followed directly by 10036. From here the run
	/// continues without a gap to 10040.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_CHALLENGE_HEIGHTEST(IntPtr L) {
		LuaScriptMgr.Push(L, 10036);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_CHALLENGE_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10037);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_TRADE_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10038);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_RESOURCES_DUNGEON_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10039);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_CREATE_DAYS(IntPtr L) {
		LuaScriptMgr.Push(L, 10040);
		return 1;
	}

	/// <summary>
	/// Each later run begins just past a new hundred: 10101, 10201 and 10301. Each counts up by one
	/// from its base, so the next free value of a run is one past its last getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_LEAD_SKILL_ENABLED(IntPtr L) {
		LuaScriptMgr.Push(L, 10101);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_LEAD_SKILL_DISABLEED(IntPtr L) {
		LuaScriptMgr.Push(L, 10102);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_LEAD_CLICK(IntPtr L) {
		LuaScriptMgr.Push(L, 10103);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_LEAD_DRAG(IntPtr L) {
		LuaScriptMgr.Push(L, 10104);
		return 1;
	}

	/// <summary>
	/// 10201 to 10204 follow the same per-hundred pattern with four consecutive values, after the
	/// four-value run 10101 to 10104.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SEABATTLE_START(IntPtr L) {
		LuaScriptMgr.Push(L, 10201);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SEABATTLE_USEITEM(IntPtr L) {
		LuaScriptMgr.Push(L, 10202);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SEABATTLE_END(IntPtr L) {
		LuaScriptMgr.Push(L, 10203);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SEABATTLE_REFRESH_TIMES(IntPtr L) {
		LuaScriptMgr.Push(L, 10204);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHAT_PAGE_CLOSE(IntPtr L) {
		// 10301 to 10310 form the longest of the per-hundred runs, with ten consecutive values. An
		// eleventh event here would take 10311 and stay below 10401.
		LuaScriptMgr.Push(L, 10301);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHAT_NEW_WORLD_CHAT(IntPtr L) {
		LuaScriptMgr.Push(L, 10302);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHAT_NEW_GUILD_CHAT(IntPtr L) {
		LuaScriptMgr.Push(L, 10303);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHAT_NEW_PRIVATE_CHAT(IntPtr L) {
		LuaScriptMgr.Push(L, 10304);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHAT_REMVOE_PRIVATE_PLAYER(IntPtr L) {
		LuaScriptMgr.Push(L, 10305);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHAT_ADD_PRIVATE_PLAYER(IntPtr L) {
		LuaScriptMgr.Push(L, 10306);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_HIDE_CHAT_PAGE(IntPtr L) {
		LuaScriptMgr.Push(L, 10307);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_REFRESH_CHAT_REDPOINT(IntPtr L) {
		LuaScriptMgr.Push(L, 10308);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ADD_FORBIDDEN_PLAYER(IntPtr L) {
		LuaScriptMgr.Push(L, 10309);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CLEAN_CHAT(IntPtr L) {
		LuaScriptMgr.Push(L, 10310);
		return 1;
	}

	/// <summary>
	/// The last two IDs, 20001 and 20002, jump far beyond the 10000 range, so they stay clear of
	/// every run above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_SPAWN(IntPtr L) {
		LuaScriptMgr.Push(L, 20001);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_DIE(IntPtr L) {
		// Like every getter in this class part, this one only pushes a constant and returns.
		// Calling it repeatedly, or from any Lua context, gives 20002 each time.
		LuaScriptMgr.Push(L, 20002);
		return 1;
	}
}
