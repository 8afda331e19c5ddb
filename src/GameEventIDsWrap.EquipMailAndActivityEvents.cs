/*
 * Exposes a set of named integer event IDs to Lua scripts. Each static getter is called from the
 * Lua side with a state pointer, pushes one fixed number onto that state's stack and reports one
 * result. The getters share no fields and read nothing from the stack, so they can be called in
 * any order and any number of times with the same outcome. The numbers come in runs that climb by
 * one in listing order, with jumps between runs, such as 555 to 584 or 710 to 800. Because the
 * class is partial, these members join the other members of GameEventIDsWrap to form one type.
 */
using System;
using LuaInterface;

public partial class GameEventIDsWrap
{
	/// <summary>
	/// Ahead-of-time runtimes such as IL2CPP can call a static method handed to native code as a
	/// LuaCSFunction delegate only if it carries MonoPInvokeCallback; without it, such a runtime
	/// has no reverse-call entry point for it. The signature (an IntPtr state in, an int count out)
	/// is what LuaCSFunction requires, and every getter below repeats both the attribute and the
	/// signature.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Dialogue_ActionEnd(IntPtr L)
	{
		// Pushes the literal 528 on top of the stack of the Lua state L. Nothing is read from L
		// first, so any argument Lua passed stays where it was beneath the new value. Because the
		// return count is 1, Lua takes only this topmost value as the result.
		LuaScriptMgr.Push(L, 528);
		// The return value is how many results were left on the stack, not the event ID. Returning
		// 0 would give the Lua caller no value even though 528 was pushed, and returning 2 would
		// also hand back whatever sits beneath it.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CurSceneDialogueEnd(IntPtr L)
	{
		// 529 follows 528 from the previous getter, and from here the values climb by one per
		// getter in listing order up to 540 at get_EID_FRESH_EQUIP_INFO_PAGE. For example, the
		// fifth getter, get_EID_GetFellowEnd, pushes 528 + 4 = 532.
		LuaScriptMgr.Push(L, 529);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_NextDialogue(IntPtr L)
	{
		LuaScriptMgr.Push(L, 530);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ShowMainScene(IntPtr L)
	{
		LuaScriptMgr.Push(L, 531);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GetFellowEnd(IntPtr L)
	{
		LuaScriptMgr.Push(L, 532);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 533);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_FELLOW_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 534);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_MATERIAL_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 535);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_ENCHANT_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 536);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_INVENTORY_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 537);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_SKILLUP_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 538);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_RECIPE_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 539);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FRESH_EQUIP_INFO_PAGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 540);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_REFRESH_PREFAB_TEAM(IntPtr L)
	{
		LuaScriptMgr.Push(L, 540);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_SELECT_PREFAB_TEAM(IntPtr L)
	{
		// 541 starts a run that climbs by one per getter through 555 at get_EID_HIDE_BOX_EFFECT;
		// for example, get_EID_EQUIP_LEVEL_UP, two getters further on, pushes 541 + 2 = 543.
		LuaScriptMgr.Push(L, 541);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DRAWCARD_RESP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 542);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_LEVEL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 543);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_FELLOW_QUALITY_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 544);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_STAR_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 545);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOWDTEAM_CHANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 546);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_FELLOW_GET(IntPtr L)
	{
		LuaScriptMgr.Push(L, 547);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BUY_SKILL_POINT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 548);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_FELLOW_DETAIL_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 549);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_POTENTIAL_ACTIVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 550);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SHOW_BOX_EFFECT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 551);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_FELLOW_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 552);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SELL_FELLOW_FRAMEMENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 553);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_FELLOW_DETAIL_OPEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, 554);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_HIDE_BOX_EFFECT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 555);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_RESET(IntPtr L)
	{
		// The numbers jump here from 555 to 584, and none of the getters in this listing push 556
		// to 583. Lua code that derives an ID by adding an offset to a neighbour's ID can land on
		// a number no getter here pushes, so each ID should be read through its own getter. This
		// run climbs by one per getter up to 604 at get_EID_EQUIP_MASTER_LEVEL_CHANGED.
		LuaScriptMgr.Push(L, 584);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_ENCHANT_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 585);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CRYSTAL_COMBINE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 586);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_BREAKTHROUGHT_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 587);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_ENCHANT_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 588);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_BREAKTHROUGH_CONSUME_CHANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 589);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_LIST_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 590);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_REFINE_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 591);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_CHANGE_GEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, 592);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_CHANGE_LOCK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 593);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_MELT_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 594);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_GEM_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 595);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_ANGLE_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 596);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_ALL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 597);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_GET(IntPtr L)
	{
		LuaScriptMgr.Push(L, 598);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_GET_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 599);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DialogStart(IntPtr L)
	{
		// 600 lies inside the run that began at 584, so getters whose names mention dialogue are
		// not numbered next to get_EID_Dialogue_ActionEnd at 528. The name gives no clue to the
		// number.
		LuaScriptMgr.Push(L, 600);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_STORY_QUERY(IntPtr L)
	{
		LuaScriptMgr.Push(L, 601);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_STORY_DOING(IntPtr L)
	{
		LuaScriptMgr.Push(L, 602);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_STORY_DONE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 603);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EQUIP_MASTER_LEVEL_CHANGED(IntPtr L)
	{
		LuaScriptMgr.Push(L, 604);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_SHIP_LIST(IntPtr L)
	{
		// The numbers jump from 604 to 701, then 701 to 710 follow one per getter, ending with
		// get_EID_TOTAL_RECHARGE_CHANGE. Example: get_EID_SYNC_SERVER_DATA_READY is the ninth
		// getter of this run, so it pushes 701 + 8 = 709.
		LuaScriptMgr.Push(L, 701);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_STAMINA_STATUS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 702);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_MONTH_CARD_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 703);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_ITEM_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 704);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_EQUIP_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 705);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_FELLOW_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 706);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_TREASURE_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 707);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_TEAM_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 708);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_SERVER_DATA_READY(IntPtr L)
	{
		LuaScriptMgr.Push(L, 709);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TOTAL_RECHARGE_CHANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 710);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_RemoveEffectByID(IntPtr L)
	{
		// 800 to 803 form a four-getter run that ends at get_EID_Login.
		LuaScriptMgr.Push(L, 800);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_RemoveShineEffect(IntPtr L)
	{
		LuaScriptMgr.Push(L, 801);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_PlotUILoaded(IntPtr L)
	{
		LuaScriptMgr.Push(L, 802);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Login(IntPtr L)
	{
		LuaScriptMgr.Push(L, 803);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ON_GET_MAIL_LIST(IntPtr L)
	{
		// 820 opens the next run, but the following getter pushes 822, so 821 is skipped; the run
		// then continues 822 to 825 at get_EID_MAIL_DELETE.
		LuaScriptMgr.Push(L, 820);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_NEW_MAIL_ARRIVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 822);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHECK_MAIL(IntPtr L)
	{
		LuaScriptMgr.Push(L, 823);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SEND_GUILD_MAIL_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 824);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAIL_DELETE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 825);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ON_GET_SIGN_IN(IntPtr L)
	{
		// 840 starts the longest unbroken run in this listing: values climb one per getter to 878
		// at get_EID_XIAO_WO_BUY, crossing from 859 to 860 without a gap, which makes 39 getters
		// in all.
		LuaScriptMgr.Push(L, 840);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FRESH_SIGN_IN(IntPtr L)
	{
		LuaScriptMgr.Push(L, 841);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_SIGN_PRIZE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 842);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_SIGN_DAYS_PRIZE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 843);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_SEVEN_DAYS_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 844);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_ACTIVITY_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 845);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_ACTIVITY_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 846);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_REFRESH_ACTIVITY_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 847);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_ACTIVITY_HOLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 848);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_ACTIVITY_ROULETTE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 849);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_Might_Rank(IntPtr L)
	{
		// Example inside that run: get_EID_GET_Might_Rank is the eleventh getter counted from 840,
		// so it pushes 840 + 10 = 850.
		LuaScriptMgr.Push(L, 850);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_Might_Player_Rank(IntPtr L)
	{
		LuaScriptMgr.Push(L, 851);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_ACTIVITY_HOLELIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 852);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_ACTIVTTY_GROWTH_FUND(IntPtr L)
	{
		LuaScriptMgr.Push(L, 853);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_REFRESH_MAINTITLE_REDPOINT(IntPtr L)
	{
		// 854 here and 859 in get_EID_SYNC_REFRESH_MAINTITLE_REDPOINT below are separate numbers
		// for names that differ only by the SYNC_ prefix, so a Lua comparison against one does not
		// match the other.
		LuaScriptMgr.Push(L, 854);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ACTIVITY_INFO_SYNC(IntPtr L)
	{
		LuaScriptMgr.Push(L, 855);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ACTIVTTY_GROWTH_FUND_INFO_SYNC(IntPtr L)
	{
		LuaScriptMgr.Push(L, 856);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_REFRESH_SEVERDAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, 857);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ACTIVITY_LEVEL_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, 858);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_REFRESH_MAINTITLE_REDPOINT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 859);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EXPEDITION_SHIP_INFO_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 860);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EXPEDITION_GET_SCENE_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 861);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EXPEDITION_START_DUNGEON(IntPtr L)
	{
		// The values from 860 onward keep climbing by one, so get_EID_EXPEDITION_START_DUNGEON,
		// the third getter after 860, pushes 862.
		LuaScriptMgr.Push(L, 862);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EXPEDITION_END_DUNGEON(IntPtr L)
	{
		LuaScriptMgr.Push(L, 863);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EXPEDITION_RANK_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 864);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EXPEDITION_TOP_SCORE_RANK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 865);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EXPEDITION_SHIP_INFO_GET(IntPtr L)
	{
		LuaScriptMgr.Push(L, 866);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_WEEK_ACTIVITY_STATE_GET(IntPtr L)
	{
		LuaScriptMgr.Push(L, 867);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CROSS_SERVICE_RESOURCE_GET_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 868);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CROSS_SERVICE_RESOURCE_GET_SEA_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 869);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CROSS_SERVICE_RESOURCE_GET_SHIP_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 870);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CROSS_SERVICE_RESOURCE_GET_REPORT_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 871);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CROSS_SERVICE_RESOURCE_GET_RANK_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 872);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CROSS_SERVICE_RESOURCE_GET_TOP_SCORE_RANK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 873);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CROSS_SERVICE_RESOURCE_ROB_NUM_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 874);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CROSS_SERVICE_RESOURCE_GET_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 875);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ACTIVITY_LOTTERY_GET_RANK_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 876);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_XIAO_WO_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 877);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_XIAO_WO_BUY(IntPtr L)
	{
		LuaScriptMgr.Push(L, 878);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_BLACK_MARKET(IntPtr L)
	{
		// The numbers jump from 878 to 890, then 890 to 893 follow one per getter, ending with
		// get_EID_FESTIVAL_ACHIEVEMENT_GETREWARD.
		LuaScriptMgr.Push(L, 890);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EXCHANGE_BLACK_MARKET(IntPtr L)
	{
		LuaScriptMgr.Push(L, 891);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FESTIVAL_ACHIEVEMENT_GETINFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 892);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FESTIVAL_ACHIEVEMENT_GETREWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 893);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Guild_Created(IntPtr L)
	{
		// The last run covers 901 to 910, one per getter. It ends with get_EID_CHANGE_ANNO at 910,
		// the largest value any getter in this listing pushes.
		LuaScriptMgr.Push(L, 901);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Guild_Info(IntPtr L)
	{
		LuaScriptMgr.Push(L, 902);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Get_Guild_List(IntPtr L)
	{
		LuaScriptMgr.Push(L, 903);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Join_Guild(IntPtr L)
	{
		LuaScriptMgr.Push(L, 904);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Join_List_Guild(IntPtr L)
	{
		LuaScriptMgr.Push(L, 905);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Guild_Audit_Member(IntPtr L)
	{
		LuaScriptMgr.Push(L, 906);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_KICK_MEMBER(IntPtr L)
	{
		LuaScriptMgr.Push(L, 907);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ASSIGN_POS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 908);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SEARCH_INFO_BACK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 909);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHANGE_ANNO(IntPtr L)
	{
		// Like every getter here, this one pushes a literal on each call rather than reading a
		// shared constant, so changing an ID means editing the number in its own getter; nothing
		// in this code keeps it in step with any other definition.
		LuaScriptMgr.Push(L, 910);
		return 1;
	}
}
