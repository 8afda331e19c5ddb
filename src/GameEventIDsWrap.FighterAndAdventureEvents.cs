/*
 * Exposes a set of fixed integer event IDs to Lua as read-only getter callbacks. Each static
 * method matches the LuaCSFunction delegate shape: it takes the Lua state pointer, pushes one
 * literal integer onto that state's stack through LuaScriptMgr.Push, and returns 1 so Lua receives
 * exactly that one value. No method reads its arguments, touches a field or calls another member,
 * so the getters share no state and can run in any order and any number of times. The IDs are
 * grouped into numeric runs by feature (fighter and battle in the 20000s, adventure, lottery,
 * login, relic and others in the 10000s to 13000s).
 */
using System;
using LuaInterface;

public partial class GameEventIDsWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute names the delegate type so that ahead-of-time compiled
	/// Mono or IL2CPP builds can produce a native entry point for this static method, which Lua
	/// invokes from native code. The IntPtr is the Lua state handle; these getters never read from
	/// it, so any arguments Lua passes are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_RELIVE(IntPtr L)
	{
		// The literal is pushed as a Lua number, so Lua sees 20003. The fighter group here runs
		// 20003 through 20010 with no gaps.
		LuaScriptMgr.Push(L, 20003);
		// The return value is the count of results left on the Lua stack, per the Lua C API
		// convention. It must equal the number of pushes above; with 0, the Lua-side read would
		// yield nil instead of the ID.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_LIFE_CHANGED(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20004);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_MANA_CHANGED(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20005);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_RAGE_CHANGED(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20006);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_IMMUNITY(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20007);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_DODGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20008);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_HURT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20009);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_HEAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20010);
		return 1;
	}

	/// <summary>
	/// Numbers do not follow name prefixes: the BATTLE_NEW run starts at 20011, directly after the
	/// last fighter value 20010, and later fighter IDs are mixed into it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_SWITCH_AUTOMODE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20011);
		return 1;
	}

	/// <summary>
	/// START_FIGHTING (20012), FIGHTING_START (20019) and STARTING_FIGHT (25025 is not used; the
	/// value is 20025) are three separate IDs despite similar names, so Lua code matching one will
	/// not receive the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_START_FIGHTING(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20012);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_NEXT_WAVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20013);
		return 1;
	}

	/// <summary>
	/// Although named as a fighter event, 20014 sits between two battle values (20013 and 20015),
	/// so the value range alone cannot tell a fighter event from a battle event.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_DISPOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20014);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_SHOW_BATTLE_UI(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20015);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_HIDE_BATTLE_UI(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20016);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_RESTART(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20017);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_SKILLPANEL_ENABLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20018);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_FIGHTING_START(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20019);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_TIMEOUT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20020);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_DISPOSED(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20021);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_SHOW_BATTLE_SCREEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20022);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_HIDE_BATTLE_SCREEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20023);
		return 1;
	}

	/// <summary>
	/// The sequence jumps from 20023 to 20025; no getter in this file pushes 20024.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_STARTING_FIGHT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20025);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_SHOW_SSKILL(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20026);
		return 1;
	}

	/// <summary>
	/// BATTLE_STATE_CHANGE (20027) and FIELD_STATE_CHANGE (20028) are adjacent but distinct values,
	/// each pushed by only this one getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_BATTLE_STATE_CHANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20027);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_FIELD_STATE_CHANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20028);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_ENTER_SKILL(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20029);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_LEAVE_SKILL(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20030);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_CAST_BUFF(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20031);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_ADD_BUFF(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20032);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_HIT_FLY(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20033);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_SCENE_BUFF(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20034);
		return 1;
	}

	/// <summary>
	/// KILL_ENEMY (20035) and ADD_RAGE (20036) are fighter-named IDs numbered after most battle
	/// IDs; ADD_RAGE is also separate from RAGE_CHANGED at 20006.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_KILL_ENEMY(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20035);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FIGHTER_ADD_RAGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20036);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_SPEED_CHANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20037);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_NEW_AUTO_BATTLE_END(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20038);
		return 1;
	}

	/// <summary>
	/// This world-boss variant pushes 20039, one above the plain AUTO_BATTLE_END value 20038, so
	/// the two endings are distinguishable in Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_WORLD_BOSS_BATTLE_NEW_AUTO_BATTLE_END(IntPtr L)
	{
		LuaScriptMgr.Push(L, 20039);
		return 1;
	}

	/// <summary>
	/// The 10000s IDs are grouped by the hundreds digit, and each group starts at 01: 104xx
	/// adventure (10401 to 10416), 105xx lottery, 106xx treasure ship, 107xx adventure shop, 108xx
	/// arena.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10401);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_OPEN_NEW_SCENE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10402);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_START_DUNGEON(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10403);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_END_DUNGEON(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10404);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10405);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_START_SWEEP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10406);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_BUY_SWEEP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10407);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10408);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_GET_TREASURE_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10409);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_OPEN_TREASURE_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10410);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_GET_TREASURE_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10411);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_BUY_BOX_SCOOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10412);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_GET_ADVENTURE_RANK_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10413);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_BOX_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10414);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10415);
		return 1;
	}

	/// <summary>
	/// Closes the adventure run; 10401 through 10416 each appear once with no gaps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_THE_WORLD_OF_ADVENTURE_GET_DUNGEON_PASSED_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10416);
		return 1;
	}

	/// <summary>
	/// Lottery IDs are only 10501 and 10502, the start of the 105xx group.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_LOTTERY_FAVOURABLE_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10501);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_LOTTERY_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10502);
		return 1;
	}

	/// <summary>
	/// Treasure ship events run 10601 through 10604 without gaps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TREASURE_SHIP_GAME_INFO_CHANGED(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10601);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TREASURE_SHIP_GAME_DICE_OVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10602);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TREASURE_SHIP_GAME_SWITCH_OPPONENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10603);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TREASURE_SHIP_GAME_GET_DAILY_DICE_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10604);
		return 1;
	}

	/// <summary>
	/// A single ID serves the shop's open and close, so a listener must find which one happened
	/// from data other than the ID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ADVENTURE_SHOP_OPEN_OR_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10701);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_REFRESH_ARENA_NEW_RECORD(IntPtr L)
	{
		LuaScriptMgr.Push(L, 10801);
		return 1;
	}

	/// <summary>
	/// Starts the 110xx run: 11000 through 11003 are contiguous, then the values jump straight to
	/// 11033.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_SERVER_NOTICE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11000);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SEA_BATTLE_REFRESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11001);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SDK_RECHARGE_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11002);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ANIMATION_COMPLETED(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11003);
		return 1;
	}

	/// <summary>
	/// Guild fight events are 11033 to 11036; the following session-related getters continue the
	/// same run up to 11040 with no gap.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_FIGHT_NOTIFY(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11033);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_FIGHT_NOTIFY_BATTLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11034);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_FIGHT_NOTIFY_APPLY_INVITE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11035);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GUILD_FIGHT_NOTIFY_BATTLE_END(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11036);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RECLAIM_GAMEOBJECT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11037);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_EXIT_BATTLE_OK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11038);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_LOGOUT_GAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11039);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELOGIN_OK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 11040);
		return 1;
	}

	/// <summary>
	/// Login, update and server-selection events occupy 12000 through 12014 contiguously, ending
	/// with the card IDs at 12012 to 12014.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GET_CHECK_RES_FAIL(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12000);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHECK_PACKAGE_UPDATE_OK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12001);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHECK_PACKAGE_LIST_OK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12002);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RESPONSE_SERVER_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12003);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RESPONSE_USER_SERVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12004);
		return 1;
	}

	/// <summary>
	/// This response value 12005 is distinct from GET_SERVER_NOTICE at 11000, so the two notice
	/// events never collide in Lua comparisons.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RESPONSE_SERVER_NOTICE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12005);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHECK_AUTH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12006);
		return 1;
	}

	/// <summary>
	/// The two time-sync IDs are adjacent, 12007 for the failure and 12008 for the connect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SYNC_NTP_FAIL(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12007);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_NTP_CONNECT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12008);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_REQUEST_SERVER_USER_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12009);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_OPEN_TEAM_CHOOSE_PAGE_COMPLETED(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12010);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RESPONSE_RECOMMEND_SERVER_OK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12011);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DALMA_CARD_GET_CARDS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12012);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DALMA_CARD_VALIDATE_RESULT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12013);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DALMA_CARD_RANK_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12014);
		return 1;
	}

	/// <summary>
	/// Starts the 121xx group, 12100 through 12102, kept separate from the card IDs in the 120xx
	/// run.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_PLAYER_HORN(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12100);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_NEWDALMCARD_MSG(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12101);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_NEWDALMCARD_PLAYNUMREFESH(IntPtr L)
	{
		LuaScriptMgr.Push(L, 12102);
		return 1;
	}

	/// <summary>
	/// Relic IDs form the longest run here: 26 values, 13000 through 13025, each pushed by exactly
	/// one getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_MAP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13000);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_JOIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13001);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_MOVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13002);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_NEW_PLAYER(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13003);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_PLAYER_LEAVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13004);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BUILD_STATUS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13005);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_POINT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13006);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_LOG_MESSAGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13007);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13008);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_RELIVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13009);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_RANK(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13010);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_REPORT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13011);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_ARRIVED(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13012);
		return 1;
	}

	/// <summary>
	/// RESULT (13013), RESULT_CLOSE (13015) and SHOW_RELST (13018) are three separate values, so
	/// opening, closing and showing the result are separate events.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_RESULT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13013);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BUILD_TIPS(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13014);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_RESULT_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13015);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_MVP(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13016);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_RELIVE_COUNTDOWN(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13017);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_SHOW_RELST(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13018);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_SHOW_KILL_NUM(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13019);
		return 1;
	}

	/// <summary>
	/// The close events for rank (13020) and report (13021) are separate from the events that show
	/// rank (13010) and report (13011).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_RANK_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13020);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_REPORT_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13021);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_INFORMATION(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13022);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_REFESH_TIME(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13023);
		return 1;
	}

	/// <summary>
	/// 13024 is an ID of its own, distinct from BATTLE_INFORMATION at 13022, so listeners for one
	/// do not receive the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_INFORMATION_HAVE_TOPTWO(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13024);
		return 1;
	}

	/// <summary>
	/// Highest value in the file, closing the relic run at 13025; like every getter here it pushes
	/// a single integer and reports one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELIC_FIGHT_BATTLE_CHAT(IntPtr L)
	{
		LuaScriptMgr.Push(L, 13025);
		return 1;
	}
}
