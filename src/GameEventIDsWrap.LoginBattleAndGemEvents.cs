/*
 * Exposes the GameEventIDs type to Lua through static callbacks that follow the Lua C-function
 * convention: read from the Lua state L, push results onto its stack, and return how many results
 * were pushed. _CreateGameEventIDs builds a new instance only when called with no arguments and
 * raises a Lua error otherwise. GetClassType pushes classType, and every get_ method pushes one
 * static GameEventIDs member and returns 1. None of the methods keeps state of its own, and only
 * the constructor reads anything from the stack (just the argument count), so they can be called
 * in any order and any number of times.
 */
using System;
using LuaInterface;

public partial class GameEventIDsWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks the method as a target for calls from native code, which
	/// ahead-of-time compiled Mono and IL2CPP builds need before a static managed method can be
	/// handed to native Lua as a LuaCSFunction. Removing it from this or any method below can make
	/// that callback fail on those platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameEventIDs(IntPtr L)
	{
		// On entry to a C function, lua_gettop returns the index of the top stack slot, which
		// equals the number of arguments Lua passed. A call with no arguments gives 0, and a call
		// with one argument gives 1.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted. Any extra value, even nil, counts toward count
		// and sends the call to the error branch, so a call with one nil argument fails just as
		// one with a real value does.
		if (count == 0)
		{
			// The instance is referenced only by this local until PushObject hands it to the Lua
			// side. From then on, how long it lives depends on the references Lua holds to it.
			GameEventIDs obj = new GameEventIDs();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one result, the object just pushed, sits on top of the
			// stack. If this count disagreed with the number of values actually pushed, callers
			// would receive the wrong values.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message and does not return normally, so
			// the Lua caller sees an error rather than a nil result. The message names
			// GameEventIDs.New, which is the text scripts will see when they pass arguments.
			LuaDLL.luaL_error(L, "invalid arguments to method: GameEventIDs.New");
		}

		// This return gives the method a value on every path, since C# cannot tell that luaL_error
		// does not return. It reports zero results because the error branch pushes nothing.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the classType value as the single result. This method takes no arguments and
		// ignores any it is given.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every get_ method below has the same shape: push the current value of one static
	/// GameEventIDs member and return 1, leaving any arguments on the stack untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DIALOG_EVENT(IntPtr L)
	{
		// The Push overload is chosen from the member's static type when this code is built.
		// Changing that type in GameEventIDs therefore changes which kind of Lua value scripts
		// receive.
		LuaScriptMgr.Push(L, GameEventIDs.EID_DIALOG_EVENT);
		// Returns 1 because exactly one value was pushed. Lua takes that many values from the top
		// of the stack as the result and discards the rest of the call frame.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_PAGE_EVENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_PAGE_EVENT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MODLE_CLICK(IntPtr L)
	{
		// The member is referenced by its exact name, EID_MODLE_CLICK. Renaming it in GameEventIDs
		// without updating this reference stops the build.
		LuaScriptMgr.Push(L, GameEventIDs.EID_MODLE_CLICK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_COMMONRES_LOADED(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_COMMONRES_LOADED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_LEVEL_LOADED(IntPtr L)
	{
		// If a member is declared const, its value is copied into this method when the code is
		// built, so a changed value reaches Lua only after this wrapper is rebuilt as well. A
		// static field is read fresh on each call instead.
		LuaScriptMgr.Push(L, GameEventIDs.EID_LEVEL_LOADED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BACKTOSCREEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BACKTOSCREEN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_PAGE_FILLCONTENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_PAGE_FILLCONTENT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_UI_CLICKEVENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_UI_CLICKEVENT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TUTORIAL_BEGIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_TUTORIAL_BEGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TUTORIAL_END(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_TUTORIAL_END);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TUTORIAL_STEP(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_TUTORIAL_STEP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SWITCHLOADINGSCREEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_SWITCHLOADINGSCREEN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_STORYSTEPNOTICE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_STORYSTEPNOTICE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_BossTotalDamage(IntPtr L)
	{
		// Getter names are get_ followed by the exact member name, casing included, so this one
		// keeps Battle_ where neighbouring members are fully upper case.
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_BossTotalDamage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ACCOUNT_LINEUP(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_ACCOUNT_LINEUP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ACCOUNT_LOGIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_ACCOUNT_LOGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GAMESERVER_LOGIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GAMESERVER_LOGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CONNECTION_EVENT(IntPtr L)
	{
		// No argument checking is done here or in any other getter. A call with extra arguments
		// still succeeds and returns the same single value.
		LuaScriptMgr.Push(L, GameEventIDs.EID_CONNECTION_EVENT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GOT_SERVERLIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GOT_SERVERLIST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHANGE_SERVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_CHANGE_SERVER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_REGISTER(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_REGISTER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GOTSERVERNOTICE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GOTSERVERNOTICE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SDK_LOGIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_SDK_LOGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SDK_LOGINOUT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_SDK_LOGINOUT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAINCITY_CAMERA_CLEAN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_MAINCITY_CAMERA_CLEAN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GOT_RECOMMEND_SERVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GOT_RECOMMEND_SERVER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CUSTOM(IntPtr L)
	{
		// The member is read on every call rather than cached. If it is a static field that other
		// code assigns, Lua sees whatever value it holds at that moment.
		LuaScriptMgr.Push(L, GameEventIDs.EID_CUSTOM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_Start(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_Start);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_MapLoad(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_MapLoad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_FighterCreate(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_FighterCreate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_AvatarLoad(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_AvatarLoad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_CreateEffect(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_CreateEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_RemoveEffect(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_RemoveEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_InitEffectDictionary(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_InitEffectDictionary);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_FighterDie(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_FighterDie);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_Damage(IntPtr L)
	{
		// If the member is a number or string, Lua receives a value copy. A script that changes
		// its own variable does not change the GameEventIDs member.
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_Damage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_StoryOver(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_StoryOver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_SkillSSkill(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_SkillSSkill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_SkillStart(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_SkillStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_SkillOver(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_SkillOver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_SSkillStart(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_SSkillStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_MoveFinished(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_MoveFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_Combo(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_Combo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_DamageValue(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_DamageValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_RemoveAllEffect(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_RemoveAllEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_Battle_Condition(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_Battle_Condition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_SCENE_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BATTLE_SCENE_INFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_START_DUNGEON(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BATTLE_START_DUNGEON);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_END_DUNGEON(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BATTLE_END_DUNGEON);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DUNBEON_OPENSCENE(IntPtr L)
	{
		// EID_DUNBEON_OPENSCENE is spelled as the member is declared. Both this reference and the
		// getter name must change together with the member.
		LuaScriptMgr.Push(L, GameEventIDs.EID_DUNBEON_OPENSCENE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SWEEP_RESULT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_SWEEP_RESULT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BOX_REWORD(IntPtr L)
	{
		// EID_BOX_REWORD is used as it stands in GameEventIDs. This getter adds no mapping of its
		// own between the name and the value.
		LuaScriptMgr.Push(L, GameEventIDs.EID_BOX_REWORD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_END(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BATTLE_END);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_START_ARENA(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BATTLE_START_ARENA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_END_ARENA(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BATTLE_END_ARENA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FRESH_DUNGEONSCENE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FRESH_DUNGEONSCENE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_START_TOWER(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BATTLE_START_TOWER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_END_TOWER(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BATTLE_END_TOWER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BATTLE_REPAIR_TOWER(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BATTLE_REPAIR_TOWER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_QUICK_BATTLE_GETREWARD_CLOSE(IntPtr L)
	{
		// Each call pushes exactly one value, so the stack grows by one per call. Lua removes
		// those results once the callback returns, so repeated calls do not build up the stack.
		LuaScriptMgr.Push(L, GameEventIDs.EID_QUICK_BATTLE_GETREWARD_CLOSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GETREWARD_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GETREWARD_CLOSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GETREWARD_OPEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GETREWARD_OPEN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_GET_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FELLOW_GET_CLOSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_GET_OPEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FELLOW_GET_OPEN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_JACKBACK_GOTHERO(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_JACKBACK_GOTHERO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GOT_USERSERVERLIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GOT_USERSERVERLIST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_GET_SCROLL_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_GET_SCROLL_OPEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FELLOW_GET_SCROLL_OPEN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_RELATION_ACTIVE_CLOSE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FELLOW_RELATION_ACTIVE_CLOSE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_RELATION_ACTIVE_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FELLOW_RELATION_ACTIVE_SUCCESS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FTEAM_REQUESTINFO(IntPtr L)
	{
		// Like the getters above, this one returns the member's value only. Nothing here registers
		// listeners or raises the event the value identifies.
		LuaScriptMgr.Push(L, GameEventIDs.EID_FTEAM_REQUESTINFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FTEAM_TEAMSWITCH(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FTEAM_TEAMSWITCH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FTEAM_FELLOWSWITCH(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FTEAM_FELLOWSWITCH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FTEAM_EQUIPMENTSWITCH(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FTEAM_EQUIPMENTSWITCH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FTEAM_SETCAPTAIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FTEAM_SETCAPTAIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_RESET(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FELLOW_RESET);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_RESET_DATA(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FELLOW_RESET_DATA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_FRAGMENT_GOT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_FRAGMENT_GOT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_BLESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_BLESS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_QUEALITYUP(IntPtr L)
	{
		// EID_GEM_QUEALITYUP, like EID_GEM_CONBINE_FRAGMENT further down, is copied exactly from
		// the member declaration. Any change to the spelling must be made in both places.
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_QUEALITYUP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_SAVE_BLESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_SAVE_BLESS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_SNATCH_GOT_ENEMY(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_SNATCH_GOT_ENEMY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_START_SNATCH(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_START_SNATCH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_END_SNATCH(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_END_SNATCH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_GOT_BOX_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_GOT_BOX_INFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_OPEN_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_OPEN_BOX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_CONSUME_CHANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_CONSUME_CHANGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_CONBINE_FRAGMENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_CONBINE_FRAGMENT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_RESET(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_RESET);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_LIST_GOT(IntPtr L)
	{
		// The order of these getters has no effect on behaviour. Each one is independent and reads
		// only its own member.
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_LIST_GOT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GEM_MELT_SUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GEM_MELT_SUCCESS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAP_ELEMENT_CLICK(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_MAP_ELEMENT_CLICK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAP_DRAG(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_MAP_DRAG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAP_LIST_GOT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_MAP_LIST_GOT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAP_CONDITION_UNLOCK(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_MAP_CONDITION_UNLOCK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MOUSE_PRESS_STATE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_MOUSE_PRESS_STATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAP_END_DRAG(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_MAP_END_DRAG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAP_CHECK(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_MAP_CHECK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAIN_BROADMSG(IntPtr L)
	{
		// If two members ever held the same value, their getters would push identical results, and
		// Lua could not tell the two apart from the value alone.
		LuaScriptMgr.Push(L, GameEventIDs.EID_MAIN_BROADMSG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_GM_BROADMSG(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_GM_BROADMSG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SWITCH_SCENE_TYPE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_SWITCH_SCENE_TYPE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAP_SWITCH(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_MAP_SWITCH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CLOSE_GUILD_TRAINING(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_CLOSE_GUILD_TRAINING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_USE_POTION(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_USE_POTION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CLICK_POTION(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_CLICK_POTION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_LOTTERY(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_LOTTERY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_00_00_TIME_NOTIFY(IntPtr L)
	{
		// The digits after EID_ are part of the member name and are not parsed or interpreted
		// here. The getter only forwards the value.
		LuaScriptMgr.Push(L, GameEventIDs.EID_00_00_TIME_NOTIFY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SEND_GIFT_CODE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_SEND_GIFT_CODE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ITEM_LIST_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_ITEM_LIST_INFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SHOP_LIST_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_SHOP_LIST_INFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_FELLOW_LIST_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_FELLOW_LIST_INFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_BAG_USE_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_BAG_USE_ITEM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_PLAYER_INFOR_UPDATE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_PLAYER_INFOR_UPDATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SKILL_POINT_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_SKILL_POINT_INFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_SERVER_TIME_NOTIFY(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_SERVER_TIME_NOTIFY);
		// If pushing throws or raises a Lua error, no result is returned and the error reaches the
		// Lua caller. The getter has no handling of its own.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_LOTTERY_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_LOTTERY_INFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_PLAYER_INFOR_CHANGE_MESSAGEBACK(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_PLAYER_INFOR_CHANGE_MESSAGEBACK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_LIST_INFO(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_TASK_LIST_INFO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_COMPLETED(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_TASK_COMPLETED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_REWARDED(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_TASK_REWARDED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_UPDATED(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_TASK_UPDATED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TASK_SCORE_GET_STATE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_TASK_SCORE_GET_STATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TEMP_BAG_GET(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameEventIDs.EID_TEMP_BAG_GET);
		// A new GameEventIDs member needs its own get_ method with this same push-and-return-1
		// body. Nothing in this class finds members by reflection.
		return 1;
	}
}
