/*
 * Exposes the ERedPointIDs type to Lua scripts through the LuaInterface binding layer. Register
 * builds two tables and hands both to LuaScriptMgr.RegisterLib under the global name ERedPointIDs.
 * The first table holds two callable methods, New and GetClassType; the second holds a long list
 * of read-only fields. Every field entry pairs a Lua-visible name with a static getter, which
 * pushes the matching ERedPointIDs member onto the Lua stack and reports one result. The only
 * state shared across calls is the static classType field, which GetClassType pushes. Register
 * must run against a Lua state before a script can use any of these names, because this class
 * hands its callbacks to Lua nowhere else.
 */
using System;
using LuaInterface;

/// <summary>
/// Every member declared here is static, so the class serves only as a container for the
/// registration routine and the callbacks it registers.
/// </summary>
public class ERedPointIDsWrap
{
	/// <summary>
	/// Registers the ERedPointIDs library on the Lua state L. It only builds the method and field
	/// tables and passes them on. The callbacks run later, when a script calls New or GetClassType
	/// or reads one of the field names. Calling it again on the same state passes identical tables,
	/// and what happens then is decided by LuaScriptMgr.RegisterLib.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Callable entries. The string is the name a script writes after the library name, as in
		// ERedPointIDs.New(), and the delegate is the static handler run for it. Both handlers
		// follow the Lua C-function convention: they take the state pointer and return how many
		// values they pushed.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateERedPointIDs),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Field entries, one per exposed ID. Each LuaField takes the Lua-visible name, a getter
		// and a setter, and the setter slot is null in every entry, so no name here has a C#
		// handler for assignment. Nothing checks that the string and the getter refer to the same
		// member. A new ID therefore needs both a new entry here and a new getter below, with the
		// string spelled as scripts will write it, since Lua string keys are case-sensitive.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ERD_EQUIP_TOP", get_ERD_EQUIP_TOP, null),
			new LuaField("ERD_EQUIP_ITEM_LIST", get_ERD_EQUIP_ITEM_LIST, null),
			new LuaField("ERD_EQUIP_STRENGTH", get_ERD_EQUIP_STRENGTH, null),
			new LuaField("ERD_EQUIP_REFINE", get_ERD_EQUIP_REFINE, null),
			new LuaField("ERD_EQUIP_ITEM_IN_GREW", get_ERD_EQUIP_ITEM_IN_GREW, null),
			new LuaField("ERD_EQUIP_ITEM_IN_TEAM", get_ERD_EQUIP_ITEM_IN_TEAM, null),
			new LuaField("ERD_EQUIP_UP_IN_TEAM", get_ERD_EQUIP_UP_IN_TEAM, null),
			new LuaField("ERD_EQUIP_BREAKTHROUGH", get_ERD_EQUIP_BREAKTHROUGH, null),
			new LuaField("ERD_EQUIP_ENCHANT", get_ERD_EQUIP_ENCHANT, null),
			new LuaField("ERD_FELLOW_TOP", get_ERD_FELLOW_TOP, null),
			new LuaField("ERD_FELLOW_ITEM_LIST_GREW", get_ERD_FELLOW_ITEM_LIST_GREW, null),
			new LuaField("ERD_FELLOW_ITEM_LIST_COMBINE", get_ERD_FELLOW_ITEM_LIST_COMBINE, null),
			new LuaField("ERD_FELLOW_LEVEL_UP", get_ERD_FELLOW_LEVEL_UP, null),
			new LuaField("ERD_FELLOW_QUALITY_UP", get_ERD_FELLOW_QUALITY_UP, null),
			new LuaField("ERD_FELLOW_START_UP", get_ERD_FELLOW_START_UP, null),
			new LuaField("ERD_FELLOW_SKILL_UP", get_ERD_FELLOW_SKILL_UP, null),
			new LuaField("ERD_FELLOW_POTENTIAL_UP", get_ERD_FELLOW_POTENTIAL_UP, null),
			new LuaField("ERD_FELLOW_ITEM_IN_GREW", get_ERD_FELLOW_ITEM_IN_GREW, null),
			new LuaField("ERD_FELLOW_ITEM_IN_TEAM", get_ERD_FELLOW_ITEM_IN_TEAM, null),
			new LuaField("ERD_TEAM_TOP", get_ERD_TEAM_TOP, null),
			new LuaField("ERD_TEAM_FELLOW", get_ERD_TEAM_FELLOW, null),
			new LuaField("ERD_TEAM_FELLOW_EQUIP", get_ERD_TEAM_FELLOW_EQUIP, null),
			new LuaField("ERD_TEAM_BATTLE_TEAM", get_ERD_TEAM_BATTLE_TEAM, null),
			new LuaField("ERD_TEAM_TOP_IN_DUNGEON", get_ERD_TEAM_TOP_IN_DUNGEON, null),
			new LuaField("ERD_INVENTORY_TOP", get_ERD_INVENTORY_TOP, null),
			new LuaField("ERD_INVENTORY_TAB", get_ERD_INVENTORY_TAB, null),
			new LuaField("ERD_TASK_TOP", get_ERD_TASK_TOP, null),
			new LuaField("ERD_TASK_TYPE", get_ERD_TASK_TYPE, null),
			new LuaField("ERD_TASK_BOX", get_ERD_TASK_BOX, null),
			new LuaField("ERD_EMAIL_TOP", get_ERD_EMAIL_TOP, null),
			new LuaField("ERD_GUILD_TASK_BUILDING", get_ERD_GUILD_TASK_BUILDING, null),
			new LuaField("ERD_GUILD_TASK_TAB", get_ERD_GUILD_TASK_TAB, null),
			new LuaField("ERD_GUILD_TRAIN_BUILDING", get_ERD_GUILD_TRAIN_BUILDING, null),
			new LuaField("ERD_GUILD_TRAIN_GET_REWARD", get_ERD_GUILD_TRAIN_GET_REWARD, null),
			new LuaField("ERD_GUILD_HONOR_HALL_BUILDING", get_ERD_GUILD_HONOR_HALL_BUILDING, null),
			new LuaField("ERD_GUILD_HONOR_HALL_TAB", get_ERD_GUILD_HONOR_HALL_TAB, null),
			new LuaField("ERD_MONTH_CARD_TOP", get_ERD_MONTH_CARD_TOP, null),
			new LuaField("ERD_XIAO_WO_TOP", get_ERD_XIAO_WO_TOP, null),
			new LuaField("ERD_SHOP_GEM_BOX", get_ERD_SHOP_GEM_BOX, null),
			new LuaField("ERD_SHIP_ITEM", get_ERD_SHIP_ITEM, null),
			new LuaField("ERD_SHIP_LEVEL_UP", get_ERD_SHIP_LEVEL_UP, null),
			new LuaField("ERD_SHIP_PART_STRENGTH", get_ERD_SHIP_PART_STRENGTH, null),
			new LuaField("ERD_SHIP_UNLOCK", get_ERD_SHIP_UNLOCK, null),
			new LuaField("ERD_SHIP_ADVENTURE_LOG", get_ERD_SHIP_ADVENTURE_LOG, null),
			new LuaField("ERD_ARENA_HOUNOUR", get_ERD_ARENA_HOUNOUR, null),
			new LuaField("ERD_MAIL_ITEM", get_ERD_MAIL_ITEM, null),
			new LuaField("ERD_ARENA_BOX", get_ERD_ARENA_BOX, null),
			new LuaField("ERD_ARENA_RECORD", get_ERD_ARENA_RECORD, null),
			new LuaField("ERD_SEVEN_DAY", get_ERD_SEVEN_DAY, null),
			new LuaField("ERD_SEVEN_DAY_DAY", get_ERD_SEVEN_DAY_DAY, null),
			new LuaField("ERD_SEVEN_DAY_TASK", get_ERD_SEVEN_DAY_TASK, null),
			new LuaField("ERD_SEVEN_DAY_WELFARE", get_ERD_SEVEN_DAY_WELFARE, null),
			new LuaField("ERD_SEVEN_DAY_HALF_PRICE", get_ERD_SEVEN_DAY_HALF_PRICE, null),
			new LuaField("ERD_TREASURE_TOP", get_ERD_TREASURE_TOP, null),
			new LuaField("ERD_TREASURE_LIST_COMBINE", get_ERD_TREASURE_LIST_COMBINE, null),
			new LuaField("ERD_TREASURE_LIST_GREW", get_ERD_TREASURE_LIST_GREW, null),
			new LuaField("ERD_SIGN_IN", get_ERD_SIGN_IN, null),
			new LuaField("ERD_ACTIVITY_TOP", get_ERD_ACTIVITY_TOP, null),
			new LuaField("ERD_ACTIVITY_TYPE_TAB", get_ERD_ACTIVITY_TYPE_TAB, null),
			new LuaField("ERD_FIRST_PAY_TOP", get_ERD_FIRST_PAY_TOP, null),
			new LuaField("ERD_ACTIVITY_REWARD", get_ERD_ACTIVITY_REWARD, null),
			new LuaField("ERD_WORLD_CHAPTER_BOX", get_ERD_WORLD_CHAPTER_BOX, null),
			new LuaField("ERD_MAIN_CITY_BUILDING_PUB", get_ERD_MAIN_CITY_BUILDING_PUB, null),
			new LuaField("ERD_MAIN_CITY_BUILDING_SHOP", get_ERD_MAIN_CITY_BUILDING_SHOP, null),
			new LuaField("ERD_MAIN_CITY_BUILDING_GUILD", get_ERD_MAIN_CITY_BUILDING_GUILD, null),
			new LuaField("ERD_MAIN_CITY_BUILDING_ARENA", get_ERD_MAIN_CITY_BUILDING_ARENA, null),
			new LuaField("ERD_MAIN_CITY_BUILDING_SHIPYARD", get_ERD_MAIN_CITY_BUILDING_SHIPYARD, null),
			new LuaField("EID_CHAT_TOP", get_EID_CHAT_TOP, null),
			new LuaField("EID_TAB_CHAT", get_EID_TAB_CHAT, null),
			new LuaField("EID_PRIVATE_CHAT_PLAYER_TAB", get_EID_PRIVATE_CHAT_PLAYER_TAB, null),
			new LuaField("EID_DRAWCARD_GOLD", get_EID_DRAWCARD_GOLD, null),
			new LuaField("EID_DRAWCARD_DIAMOND", get_EID_DRAWCARD_DIAMOND, null),
			new LuaField("EID_MAINSCREEN_DRAWCARD", get_EID_MAINSCREEN_DRAWCARD, null),
			new LuaField("EID_ADVENTURE_SWEEP_REWARD", get_EID_ADVENTURE_SWEEP_REWARD, null),
			new LuaField("EID_ADVENTURE", get_EID_ADVENTURE, null),
			new LuaField("EID_ADVENTURE_SCENE_BOX", get_EID_ADVENTURE_SCENE_BOX, null),
			new LuaField("EID_MAINSCREEN_MYSTERYPUB", get_EID_MAINSCREEN_MYSTERYPUB, null),
			new LuaField("EID_HAVE_RELATIONS_CAN_ACTIVE", get_EID_HAVE_RELATIONS_CAN_ACTIVE, null),
			new LuaField("EID_RELATION_CAN_ACTIVE", get_EID_RELATION_CAN_ACTIVE, null),
			new LuaField("EID_MAINSCREEN_EQUIPPUB", get_EID_MAINSCREEN_EQUIPPUB, null),
			new LuaField("ERD_PARTY_DAY", get_ERD_PARTY_DAY, null),
			new LuaField("ERD_PARTY_DAY_DAY", get_ERD_PARTY_DAY_DAY, null),
			new LuaField("ERD_PARTY_DAY_TASK", get_ERD_PARTY_DAY_TASK, null),
			new LuaField("ERD_PARTY_DAY_WELFARE", get_ERD_PARTY_DAY_WELFARE, null),
			new LuaField("ERD_PARTY_DAY_HALF_PRICE", get_ERD_PARTY_DAY_HALF_PRICE, null),
			new LuaField("ERD_TEAM_SHIP", get_ERD_TEAM_SHIP, null),
			new LuaField("ERD_TEAM_SHIP_STAR_UP", get_ERD_TEAM_SHIP_STAR_UP, null),
			new LuaField("ERD_TEAM_SHIP_LEVEL_UP", get_ERD_TEAM_SHIP_LEVEL_UP, null),
			new LuaField("ERD_TEAM_GEM", get_ERD_TEAM_GEM, null),
			new LuaField("ERD_TEAM_GEM_CHANGE", get_ERD_TEAM_GEM_CHANGE, null),
			new LuaField("ERD_TEAM_GEM_AWAKE", get_ERD_TEAM_GEM_AWAKE, null),
			new LuaField("ERD_TEAM_BADGE", get_ERD_TEAM_BADGE, null),
			new LuaField("ERD_TEAM_BADGE_LEVEL_UP", get_ERD_TEAM_BADGE_LEVEL_UP, null),
			new LuaField("ERD_THIRD_WEEK", get_ERD_THIRD_WEEK, null),
			new LuaField("ERD_THIRD_WEEK_DAY", get_ERD_THIRD_WEEK_DAY, null),
			new LuaField("ERD_THIRD_WEEK_TASK", get_ERD_THIRD_WEEK_TASK, null),
			new LuaField("ERD_THIRD_WEEK_WELFARE", get_ERD_THIRD_WEEK_WELFARE, null),
			new LuaField("ERD_THIRD_WEEK_HALF_PRICE", get_ERD_THIRD_WEEK_HALF_PRICE, null),
			new LuaField("ERD_FOURTH_WEEK", get_ERD_FOURTH_WEEK, null),
			new LuaField("ERD_FOURTH_WEEK_DAY", get_ERD_FOURTH_WEEK_DAY, null),
			new LuaField("ERD_FOURTH_WEEK_TASK", get_ERD_FOURTH_WEEK_TASK, null),
			new LuaField("ERD_FOURTH_WEEK_WELFARE", get_ERD_FOURTH_WEEK_WELFARE, null),
			new LuaField("ERD_FOURTH_WEEK_HALF_PRICE", get_ERD_FOURTH_WEEK_HALF_PRICE, null),
			new LuaField("ERD_EMBED_ACTIVITY_TOP", get_ERD_EMBED_ACTIVITY_TOP, null),
			new LuaField("ERD_EMBED_ACTIVITY_TYPE_TAB", get_ERD_EMBED_ACTIVITY_TYPE_TAB, null),
			new LuaField("ERD_GUILD_DUNGEON_BOX_TAB", get_ERD_GUILD_DUNGEON_BOX_TAB, null),
			new LuaField("ERD_GUILD_DUNGEON_BOX", get_ERD_GUILD_DUNGEON_BOX, null),
			new LuaField("ERD_EQUIP_UPGRADE", get_ERD_EQUIP_UPGRADE, null),
			new LuaField("ERD_BOOK", get_ERD_BOOK, null),
			new LuaField("ERD_BOOK_FELLOW", get_ERD_BOOK_FELLOW, null),
			new LuaField("ERD_WISH", get_ERD_WISH, null),
		};

		// Both arrays are complete before this call. The string ERedPointIDs is the global name
		// scripts use, so changing it changes every Lua reference to the library. The wrapped type
		// and System.Object are passed alongside as the type and base-type arguments.
		LuaScriptMgr.RegisterLib(L, "ERedPointIDs", typeof(ERedPointIDs), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks a method that native Lua code calls back into; Mono and IL2CPP
	/// ahead-of-time builds need it to generate the native entry point. Such callbacks must be
	/// static, which is why every handler in this class is static. The LuaCSFunction argument names
	/// the delegate signature the method matches.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateERedPointIDs(IntPtr L)
	{
		// On entry to a Lua C function, lua_gettop returns the number of arguments passed. For
		// ERedPointIDs.New() it is 0, and for ERedPointIDs.New(5) it is 1.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted, matching a parameterless constructor. A call
		// written with a colon, ERedPointIDs:New(), passes the library table as a first argument,
		// which makes count 1 and leads to the error branch.
		if (count == 0)
		{
			// Each call creates a fresh instance, and this method keeps no reference to it once it
			// is pushed.
			ERedPointIDs obj = new ERedPointIDs();
			// Places the new object on the Lua stack so it becomes the value the script receives
			// from New.
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that exactly one value, the object just pushed, is the result
			// of the call.
			return 1;
		}
		else
		{
			// Any argument count other than zero raises a Lua error with this message, so the
			// script sees a failure rather than having its extra arguments silently ignored.
			LuaDLL.luaL_error(L, "invalid arguments to method: ERedPointIDs.New");
		}

		// Reached only if luaL_error hands control back here; 0 then reports that no result was
		// pushed.
		return 0;
	}

	/// <summary>
	/// Pushes the Type held in classType and returns one result, ignoring any arguments. Each call
	/// hands Lua the same stored Type reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Every getter below follows this shape. It ignores any arguments on the stack, pushes one
	/// ERedPointIDs member, and returns 1 so Lua receives exactly that value. This wrapper caches
	/// nothing, so the member is read again on each access from a script. C# picks the
	/// LuaScriptMgr.Push overload from the member's declared type, so the type of the Lua value
	/// follows whatever ERedPointIDs declares.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_ITEM_LIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_ITEM_LIST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_STRENGTH(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_STRENGTH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_REFINE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_REFINE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_ITEM_IN_GREW(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_ITEM_IN_GREW);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_ITEM_IN_TEAM(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_ITEM_IN_TEAM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_UP_IN_TEAM(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_UP_IN_TEAM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_BREAKTHROUGH(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_BREAKTHROUGH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_ENCHANT(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_ENCHANT);
		return 1;
	}

	/// <summary>
	/// The FELLOW getters start here. Every getter name is get_ followed by the Lua name, so the
	/// handler for any key a script uses can be found by adding that prefix.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_ITEM_LIST_GREW(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_ITEM_LIST_COMBINE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_ITEM_LIST_COMBINE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_LEVEL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_LEVEL_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_QUALITY_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_QUALITY_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_START_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_START_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_SKILL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_SKILL_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_POTENTIAL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_POTENTIAL_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_ITEM_IN_GREW(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_ITEM_IN_GREW);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FELLOW_ITEM_IN_TEAM(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM);
		return 1;
	}

	/// <summary>
	/// ERD_TEAM_TOP and ERD_TEAM_TOP_IN_DUNGEON read two separate members through two separate
	/// getters, so a script gets a different value for each key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_FELLOW(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_FELLOW);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_FELLOW_EQUIP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_FELLOW_EQUIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_BATTLE_TEAM(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_BATTLE_TEAM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_TOP_IN_DUNGEON(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_TOP_IN_DUNGEON);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_INVENTORY_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_INVENTORY_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_INVENTORY_TAB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_INVENTORY_TAB);
		return 1;
	}

	/// <summary>
	/// The task IDs have a TOP, a TYPE and a BOX entry, and each is pushed independently of the
	/// others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TASK_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TASK_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TASK_TYPE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TASK_TYPE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TASK_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TASK_BOX);
		return 1;
	}

	/// <summary>
	/// ERD_EMAIL_TOP and the later ERD_MAIL_ITEM are distinct members with distinct getters,
	/// despite the similar names.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EMAIL_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EMAIL_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_GUILD_TASK_BUILDING(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_GUILD_TASK_BUILDING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_GUILD_TASK_TAB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_GUILD_TASK_TAB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_GUILD_TRAIN_BUILDING(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_GUILD_TRAIN_BUILDING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_GUILD_TRAIN_GET_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_GUILD_TRAIN_GET_REWARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_GUILD_HONOR_HALL_BUILDING(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_GUILD_HONOR_HALL_BUILDING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_GUILD_HONOR_HALL_TAB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_GUILD_HONOR_HALL_TAB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_MONTH_CARD_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_MONTH_CARD_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_XIAO_WO_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_XIAO_WO_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SHOP_GEM_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SHOP_GEM_BOX);
		return 1;
	}

	/// <summary>
	/// The Lua key, the getter name and the member read all share one spelling. Keeping the three
	/// in step is the only link between a script key and the value it gets.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SHIP_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SHIP_ITEM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SHIP_LEVEL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SHIP_LEVEL_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SHIP_PART_STRENGTH(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SHIP_PART_STRENGTH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SHIP_UNLOCK(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SHIP_UNLOCK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SHIP_ADVENTURE_LOG(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SHIP_ADVENTURE_LOG);
		return 1;
	}

	/// <summary>
	/// The Lua key, the getter and the member all use the spelling ERD_ARENA_HOUNOUR. Renaming only
	/// the member stops the build. Renaming only the Lua string changes the key scripts must use.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_ARENA_HOUNOUR(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_ARENA_HOUNOUR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_MAIL_ITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_MAIL_ITEM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_ARENA_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_ARENA_BOX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_ARENA_RECORD(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_ARENA_RECORD);
		return 1;
	}

	/// <summary>
	/// SEVEN_DAY is the first of four parallel families, along with PARTY_DAY, THIRD_WEEK and
	/// FOURTH_WEEK. Each family exposes a base ID plus _DAY, _TASK, _WELFARE and _HALF_PRICE
	/// variants. Every family is registered and pushed on its own, so adding a variant to one
	/// family adds nothing to the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SEVEN_DAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SEVEN_DAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SEVEN_DAY_DAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SEVEN_DAY_DAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SEVEN_DAY_TASK(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SEVEN_DAY_TASK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SEVEN_DAY_WELFARE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SEVEN_DAY_WELFARE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SEVEN_DAY_HALF_PRICE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SEVEN_DAY_HALF_PRICE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TREASURE_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TREASURE_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TREASURE_LIST_COMBINE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TREASURE_LIST_COMBINE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TREASURE_LIST_GREW(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TREASURE_LIST_GREW);
		return 1;
	}

	/// <summary>
	/// ERD_SIGN_IN stands alone, with no TOP or TAB companion in the field table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_SIGN_IN(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_SIGN_IN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_ACTIVITY_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_ACTIVITY_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_ACTIVITY_TYPE_TAB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_ACTIVITY_TYPE_TAB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FIRST_PAY_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FIRST_PAY_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_ACTIVITY_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_ACTIVITY_REWARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_WORLD_CHAPTER_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_WORLD_CHAPTER_BOX);
		return 1;
	}

	/// <summary>
	/// The five main-city building IDs, one each for PUB, SHOP, GUILD, ARENA and SHIPYARD, are
	/// pushed the same way as every other field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_MAIN_CITY_BUILDING_PUB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_MAIN_CITY_BUILDING_PUB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_MAIN_CITY_BUILDING_SHOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_MAIN_CITY_BUILDING_GUILD(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_MAIN_CITY_BUILDING_GUILD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_MAIN_CITY_BUILDING_ARENA(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_MAIN_CITY_BUILDING_ARENA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_MAIN_CITY_BUILDING_SHIPYARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_MAIN_CITY_BUILDING_SHIPYARD);
		return 1;
	}

	/// <summary>
	/// The names from here through EID_MAINSCREEN_EQUIPPUB carry an EID_ prefix instead of ERD_.
	/// The wrapper handles them no differently, and the prefix is part of the Lua key, so scripts
	/// must write it exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_CHAT_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_CHAT_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_TAB_CHAT(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_TAB_CHAT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_PRIVATE_CHAT_PLAYER_TAB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_PRIVATE_CHAT_PLAYER_TAB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DRAWCARD_GOLD(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_DRAWCARD_GOLD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_DRAWCARD_DIAMOND(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_DRAWCARD_DIAMOND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAINSCREEN_DRAWCARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_MAINSCREEN_DRAWCARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ADVENTURE_SWEEP_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_ADVENTURE_SWEEP_REWARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ADVENTURE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_ADVENTURE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_ADVENTURE_SCENE_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_ADVENTURE_SCENE_BOX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAINSCREEN_MYSTERYPUB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_MAINSCREEN_MYSTERYPUB);
		return 1;
	}

	/// <summary>
	/// EID_HAVE_RELATIONS_CAN_ACTIVE and EID_RELATION_CAN_ACTIVE are two distinct keys backed by
	/// two distinct members, so a script gets whichever one it spells.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_HAVE_RELATIONS_CAN_ACTIVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_HAVE_RELATIONS_CAN_ACTIVE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_RELATION_CAN_ACTIVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_RELATION_CAN_ACTIVE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EID_MAINSCREEN_EQUIPPUB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.EID_MAINSCREEN_EQUIPPUB);
		return 1;
	}

	/// <summary>
	/// PARTY_DAY repeats the SEVEN_DAY shape with the same four suffixes, but each name reads its
	/// own PARTY_DAY member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_PARTY_DAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_PARTY_DAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_PARTY_DAY_DAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_PARTY_DAY_DAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_PARTY_DAY_TASK(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_PARTY_DAY_TASK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_PARTY_DAY_WELFARE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_PARTY_DAY_WELFARE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_PARTY_DAY_HALF_PRICE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_PARTY_DAY_HALF_PRICE);
		return 1;
	}

	/// <summary>
	/// These ship, gem and badge entries use the TEAM prefix but are listed apart from the earlier
	/// TEAM getters. Their field-table entries sit in the same relative order, which keeps the two
	/// lists easy to match when editing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_SHIP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_SHIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_SHIP_STAR_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_SHIP_STAR_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_SHIP_LEVEL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_SHIP_LEVEL_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_GEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_GEM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_GEM_CHANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_GEM_CHANGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_GEM_AWAKE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_GEM_AWAKE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_BADGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_BADGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_TEAM_BADGE_LEVEL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_TEAM_BADGE_LEVEL_UP);
		return 1;
	}

	/// <summary>
	/// THIRD_WEEK repeats the five-name shape of SEVEN_DAY and PARTY_DAY, reading a separate member
	/// for each name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_THIRD_WEEK(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_THIRD_WEEK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_THIRD_WEEK_DAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_THIRD_WEEK_DAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_THIRD_WEEK_TASK(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_THIRD_WEEK_TASK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_THIRD_WEEK_WELFARE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_THIRD_WEEK_WELFARE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_THIRD_WEEK_HALF_PRICE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_THIRD_WEEK_HALF_PRICE);
		return 1;
	}

	/// <summary>
	/// FOURTH_WEEK completes the four families. Together the families give twenty field entries and
	/// twenty getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FOURTH_WEEK(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FOURTH_WEEK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FOURTH_WEEK_DAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FOURTH_WEEK_DAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FOURTH_WEEK_TASK(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FOURTH_WEEK_TASK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FOURTH_WEEK_WELFARE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FOURTH_WEEK_WELFARE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_FOURTH_WEEK_HALF_PRICE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_FOURTH_WEEK_HALF_PRICE);
		return 1;
	}

	/// <summary>
	/// ERD_EMBED_ACTIVITY_TOP and ERD_EMBED_ACTIVITY_TYPE_TAB are separate members from
	/// ERD_ACTIVITY_TOP and ERD_ACTIVITY_TYPE_TAB, each with its own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EMBED_ACTIVITY_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EMBED_ACTIVITY_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EMBED_ACTIVITY_TYPE_TAB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EMBED_ACTIVITY_TYPE_TAB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_GUILD_DUNGEON_BOX_TAB(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_GUILD_DUNGEON_BOX_TAB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_GUILD_DUNGEON_BOX(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_GUILD_DUNGEON_BOX);
		return 1;
	}

	/// <summary>
	/// ERD_EQUIP_UPGRADE is listed with the later entries rather than the EQUIP group at the top.
	/// Either position works, as long as both the field entry and this getter exist.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_EQUIP_UPGRADE(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_EQUIP_UPGRADE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_BOOK(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_BOOK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_BOOK_FELLOW(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_BOOK_FELLOW);
		return 1;
	}

	/// <summary>
	/// This is the last getter. A new ID is added by appending a LuaField line in Register and a
	/// getter of this same shape, both using the same name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ERD_WISH(IntPtr L)
	{
		LuaScriptMgr.Push(L, ERedPointIDs.ERD_WISH);
		return 1;
	}

	/// <summary>
	/// The type handle that GetClassType pushes. As a static field initializer it is assigned
	/// before GetClassType can read it, and nothing in this class assigns it again.
	/// </summary>
	static Type classType = typeof(ERedPointIDs);
}
