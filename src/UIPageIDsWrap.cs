/// <summary>
/// Makes the UIPageIDs type usable from Lua scripts. Register builds a method table, holding a
/// zero-argument constructor and a type query, and a field table that pairs each Lua key with a
/// getter, then passes both to LuaScriptMgr.RegisterLib. Each callback is a private static function
/// in the Lua C-function style: it takes the state pointer, pushes its result onto that state's
/// stack and returns how many values it pushed. The getters read no arguments and write nothing
/// back, and the field table gives them no setters, so scripts only read these values. The one
/// piece of shared state is classType, which only GetClassType reads.
/// </summary>
public class UIPageIDsWrap
{
	/// <summary>
	/// Call this with a live Lua state before any script touches these bindings, because the
	/// callbacks are private and the two arrays built here are their only route into Lua. The
	/// method does nothing but build those arrays and hand them on. Calling it a second time on the
	/// same state builds new arrays and registers them again, and what that does depends on
	/// RegisterLib.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Method table. Each entry pairs the name a script calls with the static callback that
		// runs: "New" goes to the argument-checking factory and "GetClassType" goes to the type
		// query. Adding a script-visible method takes two steps: write a callback carrying the
		// MonoPInvokeCallback attribute, and add an entry here. A callback with no entry can never
		// be reached from Lua.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateUIPageIDs),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Field table. Each entry pairs a Lua key string with its getter and passes null as the
		// setter. The string and the getter are matched only by hand, so a key paired with the
		// wrong getter would quietly give scripts another member's value. Keep each string
		// identical to the member its getter reads, including prefixes such as PID_ or PAG_ and
		// mixed case, because Lua keys are case-sensitive and scripts look them up by exact text.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PAGE_ID_DIALOG_OK", get_PAGE_ID_DIALOG_OK, null),
			new LuaField("PAGE_ID_DIALOG_OKCANCEL", get_PAGE_ID_DIALOG_OKCANCEL, null),
			new LuaField("PAGE_ID_DIALOG_ERROR", get_PAGE_ID_DIALOG_ERROR, null),
			new LuaField("PAGE_ID_CUSTOM", get_PAGE_ID_CUSTOM, null),
			new LuaField("PAGE_ID_ENEMYINFO", get_PAGE_ID_ENEMYINFO, null),
			new LuaField("PAGE_ID_POPUPGET", get_PAGE_ID_POPUPGET, null),
			new LuaField("PAGE_ID_BUY_GOLD", get_PAGE_ID_BUY_GOLD, null),
			new LuaField("PAGE_ID_BUY_STAMINA", get_PAGE_ID_BUY_STAMINA, null),
			new LuaField("PAGE_ID_TASK_POPUPGET", get_PAGE_ID_TASK_POPUPGET, null),
			new LuaField("PAGE_ID_GET_HERO_TO_PEACE", get_PAGE_ID_GET_HERO_TO_PEACE, null),
			new LuaField("PAGE_ID_DIALOG_ITEM_OK", get_PAGE_ID_DIALOG_ITEM_OK, null),
			new LuaField("PAGE_ID_BUY_DUNGEON_TIMES", get_PAGE_ID_BUY_DUNGEON_TIMES, null),
			new LuaField("PAGE_ID_BUY_ENERGY", get_PAGE_ID_BUY_ENERGY, null),
			new LuaField("PAGE_ID_BUY_DICE", get_PAGE_ID_BUY_DICE, null),
			new LuaField("PAGE_ID_SKIP_BATTLE_GET", get_PAGE_ID_SKIP_BATTLE_GET, null),
			new LuaField("PAGE_ID_CONFIRM_CONSUME_GEM", get_PAGE_ID_CONFIRM_CONSUME_GEM, null),
			new LuaField("PAGE_ID_QUICK_BATTLE_POPUPGET", get_PAGE_ID_QUICK_BATTLE_POPUPGET, null),
			new LuaField("PAGE_ID_LOGIN", get_PAGE_ID_LOGIN, null),
			new LuaField("PAGE_ID_MAINSCREEN", get_PAGE_ID_MAINSCREEN, null),
			new LuaField("PAGE_ID_LOADINGSCREEN", get_PAGE_ID_LOADINGSCREEN, null),
			new LuaField("PAGE_ID_STORY_LOADING_SCREEN", get_PAGE_ID_STORY_LOADING_SCREEN, null),
			new LuaField("PAGE_ID_SERVER_LIST", get_PAGE_ID_SERVER_LIST, null),
			new LuaField("PAGE_ID_INVENTORY", get_PAGE_ID_INVENTORY, null),
			new LuaField("PAGE_ID_FELLOW", get_PAGE_ID_FELLOW, null),
			new LuaField("PAGE_ID_DRAW_CARD", get_PAGE_ID_DRAW_CARD, null),
			new LuaField("PAGE_ID_SHOP", get_PAGE_ID_SHOP, null),
			new LuaField("PAGE_ID_FELLOW_DETAIL", get_PAGE_ID_FELLOW_DETAIL, null),
			new LuaField("PAGE_ID_EQUIP_RECIPE", get_PAGE_ID_EQUIP_RECIPE, null),
			new LuaField("PAGE_ID_FELLOW_GET_SCROLL", get_PAGE_ID_FELLOW_GET_SCROLL, null),
			new LuaField("PAGE_ID_ENCHANT", get_PAGE_ID_ENCHANT, null),
			new LuaField("PAGE_ID_PLAYER_INFOR", get_PAGE_ID_PLAYER_INFOR, null),
			new LuaField("PAGE_ID_FELLOWEXPPAGE", get_PAGE_ID_FELLOWEXPPAGE, null),
			new LuaField("PAGE_ID_TASK", get_PAGE_ID_TASK, null),
			new LuaField("PAGE_ID_PLAYER_LEVEL_UP", get_PAGE_ID_PLAYER_LEVEL_UP, null),
			new LuaField("PAGE_ID_NEW_FUNCTION", get_PAGE_ID_NEW_FUNCTION, null),
			new LuaField("PID_ARENA_RULE_PAGE", get_PID_ARENA_RULE_PAGE, null),
			new LuaField("PID_TOWER_LEVEL_PAGE", get_PID_TOWER_LEVEL_PAGE, null),
			new LuaField("PAGE_ID_VIP_RECHARGE", get_PAGE_ID_VIP_RECHARGE, null),
			new LuaField("PAGE_ID_TREASURE_HOLE_LIST", get_PAGE_ID_TREASURE_HOLE_LIST, null),
			new LuaField("PAGE_ID_TEMP_INVENTORY", get_PAGE_ID_TEMP_INVENTORY, null),
			new LuaField("PID_EQUIP_INFO_OLD", get_PID_EQUIP_INFO_OLD, null),
			new LuaField("PID_EQUIP_INFO", get_PID_EQUIP_INFO, null),
			new LuaField("PID_METERIAL_PATH_FIND", get_PID_METERIAL_PATH_FIND, null),
			new LuaField("PID_FELLOW_GET", get_PID_FELLOW_GET, null),
			new LuaField("PID_FELLOW_QUALITY_UP", get_PID_FELLOW_QUALITY_UP, null),
			new LuaField("PID_EQUIP_LIST", get_PID_EQUIP_LIST, null),
			new LuaField("PID_EQUIP_DETAIL", get_PID_EQUIP_DETAIL, null),
			new LuaField("PID_EQUIP_GEM_LIST", get_PID_EQUIP_GEM_LIST, null),
			new LuaField("PID_EQUIP_MASTER", get_PID_EQUIP_MASTER, null),
			new LuaField("PID_EQUIP_CHANGE_LIST", get_PID_EQUIP_CHANGE_LIST, null),
			new LuaField("PAGE_ID_PLAYER_CHANGENAME", get_PAGE_ID_PLAYER_CHANGENAME, null),
			new LuaField("PAGE_ID_FELLOW_INFO", get_PAGE_ID_FELLOW_INFO, null),
			new LuaField("PAGE_ID_FELLOW_RESET", get_PAGE_ID_FELLOW_RESET, null),
			new LuaField("PAGE_ID_EQUIP_GET", get_PAGE_ID_EQUIP_GET, null),
			new LuaField("PAGE_ID_PUBLIC_FELLOW_INFO", get_PAGE_ID_PUBLIC_FELLOW_INFO, null),
			new LuaField("PAGE_ID_FELLOW_RELATION", get_PAGE_ID_FELLOW_RELATION, null),
			new LuaField("PAGE_ID_FELLOW_RELATION_ACTIVE", get_PAGE_ID_FELLOW_RELATION_ACTIVE, null),
			new LuaField("PID_SHIP_TRADE", get_PID_SHIP_TRADE, null),
			new LuaField("PID_SHIP_TRADE_ADD_SHIP_LIST", get_PID_SHIP_TRADE_ADD_SHIP_LIST, null),
			new LuaField("PID_SHIP_TRADE_ADD_HELPER_LIST", get_PID_SHIP_TRADE_ADD_HELPER_LIST, null),
			new LuaField("PID_SHIP_TRADE_REWARD", get_PID_SHIP_TRADE_REWARD, null),
			new LuaField("PID_SHIP_TRADE_ROB", get_PID_SHIP_TRADE_ROB, null),
			new LuaField("PID_SHIP_TRADE_SEA", get_PID_SHIP_TRADE_SEA, null),
			new LuaField("PID_SHIP_DETAIL", get_PID_SHIP_DETAIL, null),
			new LuaField("PID_SHIP_INFO", get_PID_SHIP_INFO, null),
			new LuaField("PID_SHIP_CHANGE_LIST", get_PID_SHIP_CHANGE_LIST, null),
			new LuaField("PAGE_ID_GUILD_TRAIN_CAMP", get_PAGE_ID_GUILD_TRAIN_CAMP, null),
			new LuaField("PAGE_ID_GUILD_BUILDING", get_PAGE_ID_GUILD_BUILDING, null),
			new LuaField("PAGE_ID_MEMBER_INFOR", get_PAGE_ID_MEMBER_INFOR, null),
			new LuaField("PAGE_ID_MERCENARY", get_PAGE_ID_MERCENARY, null),
			new LuaField("PAGE_ID_UNION_LOGO", get_PAGE_ID_UNION_LOGO, null),
			new LuaField("PAGE_ID_CREATE_GUILD", get_PAGE_ID_CREATE_GUILD, null),
			new LuaField("PAGE_ID_FELLOW_RELATION_STAR_UP_ACTIVE", get_PAGE_ID_FELLOW_RELATION_STAR_UP_ACTIVE, null),
			new LuaField("PAGE_ID_TRAINING_FELLOW_CHANGE", get_PAGE_ID_TRAINING_FELLOW_CHANGE, null),
			new LuaField("PAGE_ID_MANAGE_MEMBER", get_PAGE_ID_MANAGE_MEMBER, null),
			new LuaField("PAGE_ID_UNION_SET", get_PAGE_ID_UNION_SET, null),
			new LuaField("PAGE_ID_GUILD", get_PAGE_ID_GUILD, null),
			new LuaField("PAGE_ID_MONTH_CARD", get_PAGE_ID_MONTH_CARD, null),
			new LuaField("PAGE_ID_GUILDBATTLE_RESULT", get_PAGE_ID_GUILDBATTLE_RESULT, null),
			new LuaField("PAGE_ID_GUILD_INSTANCE_OPEN", get_PAGE_ID_GUILD_INSTANCE_OPEN, null),
			new LuaField("PAGE_ID_GUILD_INSTANCE_GO", get_PAGE_ID_GUILD_INSTANCE_GO, null),
			new LuaField("PAGE_ID_GUILD_AD", get_PAGE_ID_GUILD_AD, null),
			new LuaField("PAGE_GUILD_BATTLE_LIST", get_PAGE_GUILD_BATTLE_LIST, null),
			new LuaField("PAGE_GUILD_BATTLE_PREPARE", get_PAGE_GUILD_BATTLE_PREPARE, null),
			new LuaField("PAGE_GUILD_BATTLE_FIGHT", get_PAGE_GUILD_BATTLE_FIGHT, null),
			new LuaField("PAGE_GUILD_BATTLE_RESULT", get_PAGE_GUILD_BATTLE_RESULT, null),
			new LuaField("PAGE_ID_HELP_RULE", get_PAGE_ID_HELP_RULE, null),
			new LuaField("PAGE_ID_CHALLENGE", get_PAGE_ID_CHALLENGE, null),
			new LuaField("PAGE_ID_DAILY_ACTIVITY", get_PAGE_ID_DAILY_ACTIVITY, null),
			new LuaField("PAGE_ID_GUILD_HONOR_HALL", get_PAGE_ID_GUILD_HONOR_HALL, null),
			new LuaField("PAGE_ID_GUILD_TASK", get_PAGE_ID_GUILD_TASK, null),
			new LuaField("PAGE_ID_GUILD_ACHIEVEMENT_INFO", get_PAGE_ID_GUILD_ACHIEVEMENT_INFO, null),
			new LuaField("PAGE_ID_GUILD_HONOR_INFO", get_PAGE_ID_GUILD_HONOR_INFO, null),
			new LuaField("PAGE_ID_GUILD_HONOR_LEVEL_UP", get_PAGE_ID_GUILD_HONOR_LEVEL_UP, null),
			new LuaField("PAGE_ID_GUILD_ACCELERATED_TRAINING", get_PAGE_ID_GUILD_ACCELERATED_TRAINING, null),
			new LuaField("PAGE_ID_GUILD_TRAINER_VIEW", get_PAGE_ID_GUILD_TRAINER_VIEW, null),
			new LuaField("PAGE_ID_GUILD_MEMBER_DETAILS", get_PAGE_ID_GUILD_MEMBER_DETAILS, null),
			new LuaField("PAGE_ID_VIP_UP", get_PAGE_ID_VIP_UP, null),
			new LuaField("PAGE_ID_SHOP_SELL_GOLD", get_PAGE_ID_SHOP_SELL_GOLD, null),
			new LuaField("PAGE_ID_EQUIP_REFINE_UNLOCK", get_PAGE_ID_EQUIP_REFINE_UNLOCK, null),
			new LuaField("PAGE_ID_STAR_TRAINING_MASTER", get_PAGE_ID_STAR_TRAINING_MASTER, null),
			new LuaField("PID_EQUIP_RESET", get_PID_EQUIP_RESET, null),
			new LuaField("PID_GUILD_ACCELERATION_DETAILS", get_PID_GUILD_ACCELERATION_DETAILS, null),
			new LuaField("PID_ACTIVITY_LOTTERY_PAGE", get_PID_ACTIVITY_LOTTERY_PAGE, null),
			new LuaField("PAGE_ID_EQUIP_LOTTERY_PAGE", get_PAGE_ID_EQUIP_LOTTERY_PAGE, null),
			new LuaField("PAGE_ID_EQUIP_GET_SCROLL", get_PAGE_ID_EQUIP_GET_SCROLL, null),
			new LuaField("PAGE_ID_BATTLESCREEN", get_PAGE_ID_BATTLESCREEN, null),
			new LuaField("PAGE_ID_BATTLEVICTORYPAGE", get_PAGE_ID_BATTLEVICTORYPAGE, null),
			new LuaField("PAGE_ID_BATTLELOSTPAGE", get_PAGE_ID_BATTLELOSTPAGE, null),
			new LuaField("PAGE_ID_BATTLE_PAUSE", get_PAGE_ID_BATTLE_PAUSE, null),
			new LuaField("PAGE_ID_DUNGEON_SCENE", get_PAGE_ID_DUNGEON_SCENE, null),
			new LuaField("PAGE_ID_DUNGEON_SELECT_TEAM", get_PAGE_ID_DUNGEON_SELECT_TEAM, null),
			new LuaField("PAGE_ID_DUNGEON_SWEEP", get_PAGE_ID_DUNGEON_SWEEP, null),
			new LuaField("PAGE_ID_BOXREWORD", get_PAGE_ID_BOXREWORD, null),
			new LuaField("PAGE_ID_FLYWORD", get_PAGE_ID_FLYWORD, null),
			new LuaField("PAGE_ID_RANDOMBOXREWORD", get_PAGE_ID_RANDOMBOXREWORD, null),
			new LuaField("PAGE_ID_DUNGEON_SELECT_TEAM2", get_PAGE_ID_DUNGEON_SELECT_TEAM2, null),
			new LuaField("PAGE_ID_DUNGEON_SELECT_TEAM_PVP", get_PAGE_ID_DUNGEON_SELECT_TEAM_PVP, null),
			new LuaField("PAGE_ID_EXPEDITION_SWEEP", get_PAGE_ID_EXPEDITION_SWEEP, null),
			new LuaField("PAGE_ID_BATTLE_DATA_PAGE", get_PAGE_ID_BATTLE_DATA_PAGE, null),
			new LuaField("PAGE_ID_FELLOW_CHANGE", get_PAGE_ID_FELLOW_CHANGE, null),
			new LuaField("PAGE_ID_FELLOW_PREFAB", get_PAGE_ID_FELLOW_PREFAB, null),
			new LuaField("PAGE_ID_GEMLIST", get_PAGE_ID_GEMLIST, null),
			new LuaField("PAGE_ID_GEM_DETAIL_INFO", get_PAGE_ID_GEM_DETAIL_INFO, null),
			new LuaField("PAGE_ID_GEM_INFO", get_PAGE_ID_GEM_INFO, null),
			new LuaField("PAGE_ID_SNATCH_FRAGMENT", get_PAGE_ID_SNATCH_FRAGMENT, null),
			new LuaField("PAGE_ID_MAIL", get_PAGE_ID_MAIL, null),
			new LuaField("PAGE_ID_SNATCH", get_PAGE_ID_SNATCH, null),
			new LuaField("PAGE_ID_GET_GEM", get_PAGE_ID_GET_GEM, null),
			new LuaField("PAGE_ID_SEARCH_REWARD", get_PAGE_ID_SEARCH_REWARD, null),
			new LuaField("PAGE_ID_CHANGE_GEM_LIST", get_PAGE_ID_CHANGE_GEM_LIST, null),
			new LuaField("PAGE_ID_TREASURE_VIEW", get_PAGE_ID_TREASURE_VIEW, null),
			new LuaField("PAG_ID_CHANGE_CAPTAIN", get_PAG_ID_CHANGE_CAPTAIN, null),
			new LuaField("PAG_ID_EXCHANGE_CAPTAIN", get_PAG_ID_EXCHANGE_CAPTAIN, null),
			new LuaField("PAGE_ID_SELECT_CONSUME", get_PAGE_ID_SELECT_CONSUME, null),
			new LuaField("PAGE_ID_EXCHANGE_GEM", get_PAGE_ID_EXCHANGE_GEM, null),
			new LuaField("PAGE_ID_GEM_RESET", get_PAGE_ID_GEM_RESET, null),
			new LuaField("PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND", get_PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, null),
			new LuaField("PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON", get_PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON, null),
			new LuaField("PAGE_ID_BUY_ITEM", get_PAGE_ID_BUY_ITEM, null),
			new LuaField("PAGE_ID_RESOURCE_DUNGEON_VICTORY", get_PAGE_ID_RESOURCE_DUNGEON_VICTORY, null),
			new LuaField("PAGE_ID_RESOURCE_DUNGEON", get_PAGE_ID_RESOURCE_DUNGEON, null),
			new LuaField("PAGE_ID_MAGICCLASH", get_PAGE_ID_MAGICCLASH, null),
			new LuaField("PAGE_ID_MAGICCLASH_VICTORY", get_PAGE_ID_MAGICCLASH_VICTORY, null),
			new LuaField("PAGE_ID_GOLDCLASH", get_PAGE_ID_GOLDCLASH, null),
			new LuaField("PAGE_ID_GOLDCLASH_VICTORY", get_PAGE_ID_GOLDCLASH_VICTORY, null),
			new LuaField("PAGE_ID_BUY_MAGICCLASH_TIMES", get_PAGE_ID_BUY_MAGICCLASH_TIMES, null),
			new LuaField("PAGE_ID_BUY_GOLDCLASH_TIMES", get_PAGE_ID_BUY_GOLDCLASH_TIMES, null),
			new LuaField("PAGE_ID_GOLDCLASH_RANK", get_PAGE_ID_GOLDCLASH_RANK, null),
			new LuaField("PAGE_ID_MAGICCLASH_RANK", get_PAGE_ID_MAGICCLASH_RANK, null),
			new LuaField("PAGE_ID_TEAM_SKILL", get_PAGE_ID_TEAM_SKILL, null),
			new LuaField("PAGE_ID_BOOK", get_PAGE_ID_BOOK, null),
			new LuaField("PAGE_ID_BOOK_INFO", get_PAGE_ID_BOOK_INFO, null),
			new LuaField("PAGE_ID_WHOLE_FAMILY", get_PAGE_ID_WHOLE_FAMILY, null),
			new LuaField("PAGE_ID_BOOK_BUFF_ACTIVE", get_PAGE_ID_BOOK_BUFF_ACTIVE, null),
			new LuaField("PAGE_ID_WORLD_EXPLORE_QUICK_CHECK", get_PAGE_ID_WORLD_EXPLORE_QUICK_CHECK, null),
			new LuaField("PAGE_ID_SELECTIVE_BOX_QUICK", get_PAGE_ID_SELECTIVE_BOX_QUICK, null),
			new LuaField("PAGE_ID_ATTENTION", get_PAGE_ID_ATTENTION, null),
			new LuaField("PAGE_ID_RANK", get_PAGE_ID_RANK, null),
			new LuaField("PAGE_ID_RANK_FIGHT_DETAIL", get_PAGE_ID_RANK_FIGHT_DETAIL, null),
			new LuaField("PAGE_ID_RANK_GUILD_DETAIL", get_PAGE_ID_RANK_GUILD_DETAIL, null),
			new LuaField("PAGE_ID_RANK_FELLOW_DETAIL", get_PAGE_ID_RANK_FELLOW_DETAIL, null),
			new LuaField("PAGE_ID_EXPLORE", get_PAGE_ID_EXPLORE, null),
			new LuaField("PAGE_ID_EXPLORE_CARD", get_PAGE_ID_EXPLORE_CARD, null),
			new LuaField("PAGE_ID_EXPLORE_REPAIR", get_PAGE_ID_EXPLORE_REPAIR, null),
			new LuaField("PAGE_ID_EXPLORE_TEAM", get_PAGE_ID_EXPLORE_TEAM, null),
			new LuaField("PAGE_ID_FRIEND_LIST", get_PAGE_ID_FRIEND_LIST, null),
			new LuaField("PAGE_ID_FRIEND_SEARCH", get_PAGE_ID_FRIEND_SEARCH, null),
			new LuaField("PAGE_ID_FRIEND_ENEMY_INFO", get_PAGE_ID_FRIEND_ENEMY_INFO, null),
			new LuaField("PAGE_ID_SELECTIVE_BOX", get_PAGE_ID_SELECTIVE_BOX, null),
			new LuaField("PAGE_ID_SIGN_IN", get_PAGE_ID_SIGN_IN, null),
			new LuaField("PAGE_ID_SEVEN_DAYS_ACTIVITY", get_PAGE_ID_SEVEN_DAYS_ACTIVITY, null),
			new LuaField("PAGE_ID_FIREST_PAY_ACTIVITY", get_PAGE_ID_FIREST_PAY_ACTIVITY, null),
			new LuaField("PAGE_ID_ACTIVITY", get_PAGE_ID_ACTIVITY, null),
			new LuaField("PAGE_ID_RANDOM_BOX", get_PAGE_ID_RANDOM_BOX, null),
			new LuaField("PAGE_ID_WORLD_EXPLORE", get_PAGE_ID_WORLD_EXPLORE, null),
			new LuaField("PAGE_ID_WORLD_EXPLORE_OPEN_CHEST", get_PAGE_ID_WORLD_EXPLORE_OPEN_CHEST, null),
			new LuaField("PAGE_ID_BADGE_LIST", get_PAGE_ID_BADGE_LIST, null),
			new LuaField("PAGE_ID_BADGE_COMBINE", get_PAGE_ID_BADGE_COMBINE, null),
			new LuaField("PAGE_ID_BADGE_ENCHANT", get_PAGE_ID_BADGE_ENCHANT, null),
			new LuaField("PAGE_ID_BADGE_DETAIL", get_PAGE_ID_BADGE_DETAIL, null),
			new LuaField("PAGE_ID_BADGE_PIC", get_PAGE_ID_BADGE_PIC, null),
			new LuaField("PAGE_ID_BADGE_INFO", get_PAGE_ID_BADGE_INFO, null),
			new LuaField("PAGE_ID_THIRD_WEEK_ACTIVITY", get_PAGE_ID_THIRD_WEEK_ACTIVITY, null),
			new LuaField("PAGE_ID_FOURTH_WEEK_ACTIVITY", get_PAGE_ID_FOURTH_WEEK_ACTIVITY, null),
			new LuaField("PAGE_ID_SIMPLE_BATTLE_END", get_PAGE_ID_SIMPLE_BATTLE_END, null),
			new LuaField("PAGE_ID_ADJUTANT_APPOINTMENT_INFO", get_PAGE_ID_ADJUTANT_APPOINTMENT_INFO, null),
			new LuaField("PAGE_ID_TRAIN_MASTER_LEVEL_UP", get_PAGE_ID_TRAIN_MASTER_LEVEL_UP, null),
			new LuaField("PAGE_ID_STAR_MASTER_LEVEL_UP", get_PAGE_ID_STAR_MASTER_LEVEL_UP, null),
			new LuaField("PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD", get_PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD, null),
			new LuaField("PAGE_ID_EXPEDITION_CHOOSE_SHIP", get_PAGE_ID_EXPEDITION_CHOOSE_SHIP, null),
			new LuaField("PAGE_ID_EXPEDITION_END_SCENE", get_PAGE_ID_EXPEDITION_END_SCENE, null),
			new LuaField("PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY", get_PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY, null),
			new LuaField("PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK", get_PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK, null),
			new LuaField("PAGE_ID_CROSS_SERVICE_RESOURCE_BATTLEFIELD_REPORT", get_PAGE_ID_CROSS_SERVICE_RESOURCE_BATTLEFIELD_REPORT, null),
			new LuaField("PAGE_ID_CROSS_SERVICE_RESOURCE_SEA", get_PAGE_ID_CROSS_SERVICE_RESOURCE_SEA, null),
			new LuaField("PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO", get_PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO, null),
			new LuaField("PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK_REWARD", get_PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK_REWARD, null),
			new LuaField("PAGE_ID_PUBLIC_ENEMY_PAGE", get_PAGE_ID_PUBLIC_ENEMY_PAGE, null),
			new LuaField("PAGE_ID_EQUIP_CHOOSE_CRYSTAL", get_PAGE_ID_EQUIP_CHOOSE_CRYSTAL, null),
			new LuaField("PAGE_ID_EQUIP_CRYSTAL_COMBINE", get_PAGE_ID_EQUIP_CRYSTAL_COMBINE, null),
			new LuaField("PAGE_ID_SELECT_CONSUME_EQUIP", get_PAGE_ID_SELECT_CONSUME_EQUIP, null),
			new LuaField("PAGE_ID_PUBLIC_CHAT", get_PAGE_ID_PUBLIC_CHAT, null),
			new LuaField("PAGE_ID_VIEW_PLAYER", get_PAGE_ID_VIEW_PLAYER, null),
			new LuaField("PAGE_ID_VIEW_FELLOW", get_PAGE_ID_VIEW_FELLOW, null),
			new LuaField("PAGE_ID_SEA_BATTLE", get_PAGE_ID_SEA_BATTLE, null),
			new LuaField("PAGE_ID_SEA_BATTLE_VICTORY", get_PAGE_ID_SEA_BATTLE_VICTORY, null),
			new LuaField("PAGE_ID_SEA_BATTLE_FAILED", get_PAGE_ID_SEA_BATTLE_FAILED, null),
			new LuaField("PAGE_ID_SEA_BATTLE_ACTIVITY", get_PAGE_ID_SEA_BATTLE_ACTIVITY, null),
			new LuaField("PAGE_ID_SEA_BATTLE_START_COMBAT", get_PAGE_ID_SEA_BATTLE_START_COMBAT, null),
			new LuaField("PAGE_ID_SEA_BATTLE_ACTIVITY_DETAIL", get_PAGE_ID_SEA_BATTLE_ACTIVITY_DETAIL, null),
			new LuaField("PAGE_ID_SEA_BATTLE_COMBAT", get_PAGE_ID_SEA_BATTLE_COMBAT, null),
			new LuaField("PAGE_ID_DIALOG_NEW", get_PAGE_ID_DIALOG_NEW, null),
			new LuaField("PAGE_ID_SEA_BATTLE_OPEN_CHEST", get_PAGE_ID_SEA_BATTLE_OPEN_CHEST, null),
			new LuaField("PAGE_ID_THE_WORLD_OF_ADVENTURE", get_PAGE_ID_THE_WORLD_OF_ADVENTURE, null),
			new LuaField("PAGE_ID_ADVENTURE_DETAIL_PAGE", get_PAGE_ID_ADVENTURE_DETAIL_PAGE, null),
			new LuaField("PAGE_ID_ADVENTURE_POP_GET", get_PAGE_ID_ADVENTURE_POP_GET, null),
			new LuaField("PAGE_ID_ADVENTURE_VICTORY", get_PAGE_ID_ADVENTURE_VICTORY, null),
			new LuaField("PAGE_ID_ADVENTURE_RANK", get_PAGE_ID_ADVENTURE_RANK, null),
			new LuaField("PAGE_ID_ADVENTURE_SWEEPSTART", get_PAGE_ID_ADVENTURE_SWEEPSTART, null),
			new LuaField("PAGE_ID_PUBLIC_EQUIP_INFO", get_PAGE_ID_PUBLIC_EQUIP_INFO, null),
			new LuaField("PAGE_ID_PUBLIC_GEM_INFO", get_PAGE_ID_PUBLIC_GEM_INFO, null),
			new LuaField("PAGE_ID_PUBLIC_SHIP_INFO", get_PAGE_ID_PUBLIC_SHIP_INFO, null),
			new LuaField("PAGE_ID_PUBLIC_BADGE_INFO", get_PAGE_ID_PUBLIC_BADGE_INFO, null),
			new LuaField("PAGE_ID_EQUIP_LOTTERY_S_FELLOW_REWARD", get_PAGE_ID_EQUIP_LOTTERY_S_FELLOW_REWARD, null),
			new LuaField("PAGE_ID_EQUIP_LOTTERY_BAR_VIEW", get_PAGE_ID_EQUIP_LOTTERY_BAR_VIEW, null),
			new LuaField("PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK", get_PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK, null),
			new LuaField("PAGE_ID_ACTIVITY_LOTTERY_S_FELLOW_REWARD", get_PAGE_ID_ACTIVITY_LOTTERY_S_FELLOW_REWARD, null),
			new LuaField("PAGE_ID_ACTIVITY_LOTTERY_BAR_VIEW", get_PAGE_ID_ACTIVITY_LOTTERY_BAR_VIEW, null),
			new LuaField("PAGE_ID_LOTTERY_BAR_VIEW", get_PAGE_ID_LOTTERY_BAR_VIEW, null),
			new LuaField("PAGE_ID_LOTTERY_S_FELLOW_REWARD", get_PAGE_ID_LOTTERY_S_FELLOW_REWARD, null),
			new LuaField("PAGE_ID_TREASURE_SHIP_GAME", get_PAGE_ID_TREASURE_SHIP_GAME, null),
			new LuaField("PID_EQUIP_INFO_NEW", get_PID_EQUIP_INFO_NEW, null),
			new LuaField("PID_ADVENTURE_SHOP", get_PID_ADVENTURE_SHOP, null),
			new LuaField("PAGE_ID_PARTY_DAY", get_PAGE_ID_PARTY_DAY, null),
			new LuaField("PAGE_ID_MASTER_LEVEL_UP", get_PAGE_ID_MASTER_LEVEL_UP, null),
			new LuaField("PAGE_ID_PHOTO_DRAWCARD", get_PAGE_ID_PHOTO_DRAWCARD, null),
			new LuaField("PAGE_ID_PHOTO_REWARDS", get_PAGE_ID_PHOTO_REWARDS, null),
			new LuaField("PAGE_ID_PHOTO_SHARE", get_PAGE_ID_PHOTO_SHARE, null),
			new LuaField("PAGE_ID_PHOTO_DRAWCARD_HELP", get_PAGE_ID_PHOTO_DRAWCARD_HELP, null),
			new LuaField("PAGE_ID_SAILING_RANK", get_PAGE_ID_SAILING_RANK, null),
			new LuaField("PAGE_ID_SAILING_BATTLE_END", get_PAGE_ID_SAILING_BATTLE_END, null),
			new LuaField("PAGE_ID_SAILING_RANK_REWARD_RULE", get_PAGE_ID_SAILING_RANK_REWARD_RULE, null),
			new LuaField("PAGE_ID_SAILING_ENERMY", get_PAGE_ID_SAILING_ENERMY, null),
			new LuaField("PAGE_ID_ADVENTURE_BOSS_RANK_REWARD", get_PAGE_ID_ADVENTURE_BOSS_RANK_REWARD, null),
			new LuaField("PAGE_ID_XIAO_WO", get_PAGE_ID_XIAO_WO, null),
			new LuaField("PAGE_ID_USER_SUMMARY", get_PAGE_ID_USER_SUMMARY, null),
			new LuaField("PAGE_ID_ARENA_MAIN", get_PAGE_ID_ARENA_MAIN, null),
			new LuaField("PAGE_ID_ARENA_START", get_PAGE_ID_ARENA_START, null),
			new LuaField("PAGE_ID_MISSION_NOTICE", get_PAGE_ID_MISSION_NOTICE, null),
			new LuaField("PAGE_ID_GM", get_PAGE_ID_GM, null),
			new LuaField("PAGE_ID_TEST", get_PAGE_ID_TEST, null),
			new LuaField("PAGE_ID_HORN", get_PAGE_ID_HORN, null),
			new LuaField("PAGE_ID_DalmCardPopupGetPage", get_PAGE_ID_DalmCardPopupGetPage, null),
			new LuaField("PAGE_ID_DALMCARDROLE", get_PAGE_ID_DALMCARDROLE, null),
			new LuaField("PAGE_ID_RELIC_FIGHT", get_PAGE_ID_RELIC_FIGHT, null),
			new LuaField("PAGE_ID_RELIC_FIGHT_RESULT", get_PAGE_ID_RELIC_FIGHT_RESULT, null),
			new LuaField("PAGE_ID_RELIC_KILL_HONOR_RANK", get_PAGE_ID_RELIC_KILL_HONOR_RANK, null),
			new LuaField("PAGE_ID_RELIC_START", get_PAGE_ID_RELIC_START, null),
			new LuaField("PAGE_ID_RELIC_INFORMATION", get_PAGE_ID_RELIC_INFORMATION, null),
			new LuaField("PAGE_ID_RELIC_REWARD", get_PAGE_ID_RELIC_REWARD, null),
			new LuaField("PAGE_ID_RELIC_BATTLEREPORT", get_PAGE_ID_RELIC_BATTLEREPORT, null),
		};

		// Registers both tables under the library name "UIPageIDs", tied to typeof(UIPageIDs),
		// with System.Object given as the base type. The arrays are complete before this call; an
		// entry added to either array after this line would not be part of this registration. The
		// same typeof(UIPageIDs) also sits in classType, so if the wrapped type ever changes, both
		// places must change together.
		LuaScriptMgr.RegisterLib(L, "UIPageIDs", typeof(UIPageIDs), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Factory behind UIPageIDs.New. It follows the Lua C-function contract used by every callback
	/// in this class: it receives the state, inspects the stack for arguments and returns the
	/// number of results it left on top. The attribute marks the static method as a native callback
	/// target, which ahead-of-time compiled builds need before native Lua can call back into
	/// managed code.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUIPageIDs(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments passed to this call. For UIPageIDs.New() it is
		// 0. With colon syntax, UIPageIDs:New(), Lua passes the library table as a hidden first
		// argument, so count is 1 and the call lands in the error branch.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only the exact zero-argument form is accepted. An explicit UIPageIDs.New(nil) still puts
		// one value on the stack, so count is 1 and the call is rejected instead of the extra
		// argument being ignored.
		if (count == 0)
		{
			// Uses the parameterless constructor, so each successful New call produces a separate
			// instance.
			UIPageIDs obj = new UIPageIDs();
			// Leaves the new object on top of the Lua stack, which makes it the value the script's
			// New call returns.
			LuaScriptMgr.PushObject(L, obj);
			// Reports the one value just pushed. Returning 0 here would discard the object even
			// though it had been pushed.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message, and the message names the method so
			// a script author can find the bad call. Under standard Lua semantics the call does
			// not return here; it unwinds to the nearest protected call in the script.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: UIPageIDs.New");
		}

		// Reached only if the error call were to return. It reports no results, so nothing
		// half-built is handed back.
		return 0;
	}

	/// <summary>
	/// Type query behind UIPageIDs.GetClassType. It reads no arguments, so plain and colon-style
	/// calls behave the same, and it needs no UIPageIDs instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// classType is a static field with an initializer, so it is assigned before its first read
		// and this line does not push an unset value.
		LuaScriptMgr.Push(L, classType);
		// One value was pushed, so one result is reported to the caller.
		return 1;
	}

	/// <summary>
	/// Getter for the PAGE_ID_DIALOG_OK key and the template for each get_ method that follows: it
	/// reads nothing from the stack, pushes one UIPageIDs member and returns 1, so the member's
	/// value becomes the value of the Lua field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DIALOG_OK(System.IntPtr L)
	{
		// The member is read on every access rather than cached in this class, so scripts receive
		// whatever UIPageIDs holds at that moment. The member's declared type picks the Push
		// overload at compile time, so changing that type changes how the value is represented in
		// Lua.
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DIALOG_OK);
		// The returned count has to match what was pushed. Returning 0 would leave the pushed
		// value unused, and the caller would see no result.
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_DIALOG_OKCANCEL. It is a separate method from the OK getter above, so the
	/// two keys stay independent even though their names share a prefix.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DIALOG_OKCANCEL(System.IntPtr L)
	{
		// Static member access, so no UIPageIDs object is involved and the value can be read
		// whether or not New has ever been called.
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DIALOG_OKCANCEL);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_DIALOG_ERROR. A script reading UIPageIDs.PAGE_ID_DIALOG_ERROR reaches
	/// this method through the field-table entry with the identical string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DIALOG_ERROR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DIALOG_ERROR);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_CUSTOM. The matching field entry passes no setter, so this binding gives
	/// scripts no way to change the value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CUSTOM(System.IntPtr L)
	{
		// If this member is removed or renamed in UIPageIDs, compilation fails on this line. The
		// key string "PAGE_ID_CUSTOM" in Register is not checked by the compiler and must be
		// updated by hand as well.
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CUSTOM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ENEMYINFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ENEMYINFO);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_POPUPGET. The related keys PAGE_ID_TASK_POPUPGET and
	/// PAGE_ID_QUICK_BATTLE_POPUPGET have their own getters reading their own members, so changing
	/// one leaves the others as they are.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_POPUPGET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_POPUPGET);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_BUY_GOLD, the first of several BUY_ keys (stamina, dungeon times, energy,
	/// dice, item, clash times). Each has its own getter and entry, so a new purchase key needs a
	/// new method and a new field entry.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BUY_GOLD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BUY_GOLD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BUY_STAMINA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BUY_STAMINA);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_TASK_POPUPGET. It reads a different member from PAGE_ID_POPUPGET even
	/// though both names end in POPUPGET.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TASK_POPUPGET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TASK_POPUPGET);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GET_HERO_TO_PEACE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GET_HERO_TO_PEACE);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_DIALOG_ITEM_OK. It sits apart from the other DIALOG keys in the field
	/// table, but position in the array has no effect on lookup because scripts find fields by
	/// name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DIALOG_ITEM_OK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DIALOG_ITEM_OK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BUY_DUNGEON_TIMES(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BUY_DUNGEON_TIMES);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_BUY_ENERGY. Its entry sits right after PAGE_ID_BUY_DUNGEON_TIMES; the
	/// order of entries follows the table in Register, not any ordering of the values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BUY_ENERGY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BUY_ENERGY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BUY_DICE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BUY_DICE);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_SKIP_BATTLE_GET. Like the other getters it has no branches, so it cannot
	/// fail on its own; any error would come from Push itself.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SKIP_BATTLE_GET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SKIP_BATTLE_GET);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CONFIRM_CONSUME_GEM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CONFIRM_CONSUME_GEM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_QUICK_BATTLE_POPUPGET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_QUICK_BATTLE_POPUPGET);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_LOGIN. Because the value is read at access time, a script that caches it
	/// in a local keeps whatever it read at that moment.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_LOGIN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_LOGIN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MAINSCREEN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MAINSCREEN);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_LOADINGSCREEN. PAGE_ID_STORY_LOADING_SCREEN is a separate key with its
	/// own getter just below, so the two can differ.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_LOADINGSCREEN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_LOADINGSCREEN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_STORY_LOADING_SCREEN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_STORY_LOADING_SCREEN);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_SERVER_LIST. It reads nothing from the stack, so no argument a caller
	/// supplies can change the result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SERVER_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SERVER_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_INVENTORY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_INVENTORY);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_FELLOW. Many FELLOW keys follow (detail, info, reset, relation, change,
	/// prefab and others), each bound one-to-one to its own member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DRAW_CARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DRAW_CARD);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_SHOP. PAGE_ID_SHOP_SELL_GOLD further down is a separate key reading a
	/// separate member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SHOP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SHOP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW_DETAIL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW_DETAIL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EQUIP_RECIPE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EQUIP_RECIPE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW_GET_SCROLL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ENCHANT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ENCHANT);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_PLAYER_INFOR. The key string repeats the member name exactly, so scripts
	/// must use the same spelling for the lookup to succeed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PLAYER_INFOR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PLAYER_INFOR);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOWEXPPAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOWEXPPAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TASK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TASK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PLAYER_LEVEL_UP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_NEW_FUNCTION(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_NEW_FUNCTION);
		return 1;
	}

	/// <summary>
	/// Getter for PID_ARENA_RULE_PAGE. The key keeps the member's PID_ prefix instead of PAGE_ID_,
	/// so scripts must write UIPageIDs.PID_ARENA_RULE_PAGE; the binding does no mapping between
	/// prefixes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_ARENA_RULE_PAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_ARENA_RULE_PAGE);
		return 1;
	}

	/// <summary>
	/// Getter for PID_TOWER_LEVEL_PAGE, another key that uses the PID_ prefix. A script lookup
	/// written as PAGE_ID_TOWER_LEVEL_PAGE would find no registered field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_TOWER_LEVEL_PAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_TOWER_LEVEL_PAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_VIP_RECHARGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_VIP_RECHARGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TREASURE_HOLE_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TREASURE_HOLE_LIST);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_TEMP_INVENTORY. It is separate from PAGE_ID_INVENTORY, so scripts must
	/// pick the matching key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TEMP_INVENTORY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TEMP_INVENTORY);
		return 1;
	}

	/// <summary>
	/// Getter for PID_EQUIP_INFO_OLD. It is one of three keys, alongside PID_EQUIP_INFO just below
	/// and PID_EQUIP_INFO_NEW near the end, and each reads a different member. Renaming any one of
	/// them means changing its getter and its field string together.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_EQUIP_INFO_OLD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_EQUIP_INFO_OLD);
		return 1;
	}

	/// <summary>
	/// Getter for PID_EQUIP_INFO, the unsuffixed one of the three EQUIP_INFO keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_EQUIP_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_EQUIP_INFO);
		return 1;
	}

	/// <summary>
	/// Getter for PID_METERIAL_PATH_FIND. The key is spelled exactly like the member, and a script
	/// using any other spelling gets no match.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_METERIAL_PATH_FIND(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_METERIAL_PATH_FIND);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_FELLOW_GET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_FELLOW_GET);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_FELLOW_QUALITY_UP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_FELLOW_QUALITY_UP);
		return 1;
	}

	/// <summary>
	/// Getter for PID_EQUIP_LIST. The EQUIP keys with the PID_ prefix (list, detail, gem list,
	/// master, change list, reset) sit beside PAGE_ID_EQUIP_ keys, and the prefix is part of each
	/// key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_EQUIP_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_EQUIP_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_EQUIP_DETAIL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_EQUIP_DETAIL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_EQUIP_GEM_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_EQUIP_GEM_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_EQUIP_MASTER(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_EQUIP_MASTER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_EQUIP_CHANGE_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_EQUIP_CHANGE_LIST);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_PLAYER_CHANGENAME. The field table lists its entry right after
	/// PID_EQUIP_CHANGE_LIST; grouping in the table is for reading only.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PLAYER_CHANGENAME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PLAYER_CHANGENAME);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW_RESET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW_RESET);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EQUIP_GET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EQUIP_GET);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_PUBLIC_FELLOW_INFO. The other PUBLIC_ info keys (equip, gem, ship, badge)
	/// are registered much later but follow the same one-member-per-getter rule.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PUBLIC_FELLOW_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW_RELATION(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW_RELATION);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW_RELATION_ACTIVE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW_RELATION_ACTIVE);
		return 1;
	}

	/// <summary>
	/// Getter for PID_SHIP_TRADE, the first of a run of PID_SHIP_ keys. Each has its own method, so
	/// the trade sub-keys (ship list, helper list, reward, rob, sea) can be changed one at a time.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_SHIP_TRADE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_SHIP_TRADE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_SHIP_TRADE_ADD_SHIP_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_SHIP_TRADE_ADD_SHIP_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_SHIP_TRADE_ADD_HELPER_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_SHIP_TRADE_ADD_HELPER_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_SHIP_TRADE_REWARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_SHIP_TRADE_REWARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_SHIP_TRADE_ROB(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_SHIP_TRADE_ROB);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_SHIP_TRADE_SEA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_SHIP_TRADE_SEA);
		return 1;
	}

	/// <summary>
	/// Getter for PID_SHIP_DETAIL. The differently prefixed PAGE_ID_PUBLIC_SHIP_INFO and
	/// PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO are separate keys from this one and from
	/// PID_SHIP_INFO.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_SHIP_DETAIL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_SHIP_DETAIL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_SHIP_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_SHIP_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_SHIP_CHANGE_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_SHIP_CHANGE_LIST);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_GUILD_TRAIN_CAMP. The GUILD keys are spread through the field table;
	/// scripts find each one by its exact name wherever it sits.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_TRAIN_CAMP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_TRAIN_CAMP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_BUILDING(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_BUILDING);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MEMBER_INFOR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MEMBER_INFOR);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MERCENARY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MERCENARY);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_UNION_LOGO. The key uses UNION where nearby keys use GUILD; scripts must
	/// use the name as registered.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_UNION_LOGO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_UNION_LOGO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CREATE_GUILD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CREATE_GUILD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW_RELATION_STAR_UP_ACTIVE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW_RELATION_STAR_UP_ACTIVE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TRAINING_FELLOW_CHANGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TRAINING_FELLOW_CHANGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MANAGE_MEMBER(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MANAGE_MEMBER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_UNION_SET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_UNION_SET);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_GUILD. The keys that extend this name, such as PAGE_ID_GUILD_AD, are
	/// separate registrations, not parts of it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MONTH_CARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MONTH_CARD);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_GUILDBATTLE_RESULT. PAGE_GUILD_BATTLE_RESULT a few entries below is a
	/// different key reading a different member, so scripts must pick the one they mean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILDBATTLE_RESULT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILDBATTLE_RESULT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_INSTANCE_OPEN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_INSTANCE_OPEN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_INSTANCE_GO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_INSTANCE_GO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_AD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_AD);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_GUILD_BATTLE_LIST, the first of four keys with the PAGE_ prefix and no ID
	/// segment. Written with PAGE_ID_ in a script, the key would not be found.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_GUILD_BATTLE_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_GUILD_BATTLE_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_GUILD_BATTLE_PREPARE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_GUILD_BATTLE_PREPARE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_GUILD_BATTLE_FIGHT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_GUILD_BATTLE_FIGHT);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_GUILD_BATTLE_RESULT. Only its key and member name separate it from
	/// PAGE_ID_GUILDBATTLE_RESULT above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_GUILD_BATTLE_RESULT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_GUILD_BATTLE_RESULT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_HELP_RULE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_HELP_RULE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CHALLENGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CHALLENGE);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_DAILY_ACTIVITY. The other ACTIVITY keys (seven days, first pay, third and
	/// fourth week, sea battle) each have their own getter further down.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DAILY_ACTIVITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DAILY_ACTIVITY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_HONOR_HALL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_HONOR_HALL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_TASK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_TASK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_ACHIEVEMENT_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_ACHIEVEMENT_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_HONOR_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_HONOR_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_HONOR_LEVEL_UP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_HONOR_LEVEL_UP);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_GUILD_ACCELERATED_TRAINING. PID_GUILD_ACCELERATION_DETAILS below is a
	/// separate key with a different prefix and a different member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_ACCELERATED_TRAINING(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_ACCELERATED_TRAINING);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_TRAINER_VIEW(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_TRAINER_VIEW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GUILD_MEMBER_DETAILS(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GUILD_MEMBER_DETAILS);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_VIP_UP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_VIP_UP);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_SHOP_SELL_GOLD. It reads its own member and does not touch PAGE_ID_SHOP.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SHOP_SELL_GOLD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SHOP_SELL_GOLD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EQUIP_REFINE_UNLOCK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EQUIP_REFINE_UNLOCK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_STAR_TRAINING_MASTER(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_STAR_TRAINING_MASTER);
		return 1;
	}

	/// <summary>
	/// Getter for PID_EQUIP_RESET, which follows the PID_ pattern even though PAGE_ID_GEM_RESET and
	/// PAGE_ID_FELLOW_RESET use PAGE_ID_.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_EQUIP_RESET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_EQUIP_RESET);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_GUILD_ACCELERATION_DETAILS(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_GUILD_ACCELERATION_DETAILS);
		return 1;
	}

	/// <summary>
	/// Getter for PID_ACTIVITY_LOTTERY_PAGE. PAGE_ID_EQUIP_LOTTERY_PAGE right after it uses the
	/// other prefix, so the two lottery keys differ in more than their middle word.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_ACTIVITY_LOTTERY_PAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_ACTIVITY_LOTTERY_PAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EQUIP_LOTTERY_PAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EQUIP_LOTTERY_PAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EQUIP_GET_SCROLL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EQUIP_GET_SCROLL);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_BATTLESCREEN, first of the battle keys (victory, lost, pause). The battle
	/// keys are all read-only here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BATTLESCREEN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BATTLESCREEN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BATTLEVICTORYPAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BATTLEVICTORYPAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BATTLELOSTPAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BATTLELOSTPAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BATTLE_PAUSE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BATTLE_PAUSE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DUNGEON_SCENE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DUNGEON_SCENE);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_DUNGEON_SELECT_TEAM. PAGE_ID_DUNGEON_SELECT_TEAM2 and
	/// PAGE_ID_DUNGEON_SELECT_TEAM_PVP are distinct keys with their own getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DUNGEON_SELECT_TEAM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DUNGEON_SWEEP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DUNGEON_SWEEP);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_BOXREWORD. The key is spelled exactly like the member, and
	/// PAGE_ID_RANDOMBOXREWORD is a separate key.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BOXREWORD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BOXREWORD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FLYWORD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FLYWORD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RANDOMBOXREWORD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RANDOMBOXREWORD);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_DUNGEON_SELECT_TEAM2. The trailing 2 is part of the key, so it does not
	/// resolve to the unsuffixed PAGE_ID_DUNGEON_SELECT_TEAM.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DUNGEON_SELECT_TEAM2(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DUNGEON_SELECT_TEAM_PVP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM_PVP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EXPEDITION_SWEEP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EXPEDITION_SWEEP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BATTLE_DATA_PAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW_CHANGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW_CHANGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FELLOW_PREFAB(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FELLOW_PREFAB);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_GEMLIST. It has no underscore between GEM and LIST, unlike
	/// PID_EQUIP_GEM_LIST and PAGE_ID_CHANGE_GEM_LIST, and scripts must match each form exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GEMLIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GEMLIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GEM_DETAIL_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GEM_DETAIL_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GEM_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GEM_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SNATCH_FRAGMENT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SNATCH_FRAGMENT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MAIL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MAIL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SNATCH(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SNATCH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GET_GEM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GET_GEM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEARCH_REWARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEARCH_REWARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CHANGE_GEM_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CHANGE_GEM_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TREASURE_VIEW(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TREASURE_VIEW);
		return 1;
	}

	/// <summary>
	/// Getter for PAG_ID_CHANGE_CAPTAIN. The key keeps the member's PAG_ prefix, so a script using
	/// PAGE_ID_CHANGE_CAPTAIN finds no field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAG_ID_CHANGE_CAPTAIN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAG_ID_CHANGE_CAPTAIN);
		return 1;
	}

	/// <summary>
	/// Getter for PAG_ID_EXCHANGE_CAPTAIN, the second key using the PAG_ prefix. Renaming the
	/// member would require changing this method and its field string together.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAG_ID_EXCHANGE_CAPTAIN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAG_ID_EXCHANGE_CAPTAIN);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_SELECT_CONSUME. PAGE_ID_SELECT_CONSUME_EQUIP later on is a longer key
	/// with its own getter; a name prefix does not make a match.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SELECT_CONSUME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SELECT_CONSUME);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EXCHANGE_GEM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EXCHANGE_GEM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GEM_RESET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GEM_RESET);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND. Its partner
	/// PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON follows, each bound to a separate member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BUY_ITEM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BUY_ITEM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RESOURCE_DUNGEON_VICTORY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RESOURCE_DUNGEON_VICTORY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RESOURCE_DUNGEON(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RESOURCE_DUNGEON);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_MAGICCLASH, which opens the MAGICCLASH and GOLDCLASH groups (victory, buy
	/// times, rank). Each is a separate key and member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MAGICCLASH(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MAGICCLASH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MAGICCLASH_VICTORY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MAGICCLASH_VICTORY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GOLDCLASH(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GOLDCLASH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GOLDCLASH_VICTORY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GOLDCLASH_VICTORY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BUY_MAGICCLASH_TIMES(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BUY_MAGICCLASH_TIMES);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BUY_GOLDCLASH_TIMES(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BUY_GOLDCLASH_TIMES);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GOLDCLASH_RANK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GOLDCLASH_RANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MAGICCLASH_RANK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MAGICCLASH_RANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TEAM_SKILL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TEAM_SKILL);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_BOOK. PAGE_ID_BOOK_INFO and PAGE_ID_BOOK_BUFF_ACTIVE are independent
	/// keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BOOK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BOOK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BOOK_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BOOK_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_WHOLE_FAMILY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_WHOLE_FAMILY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BOOK_BUFF_ACTIVE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BOOK_BUFF_ACTIVE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_WORLD_EXPLORE_QUICK_CHECK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_WORLD_EXPLORE_QUICK_CHECK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SELECTIVE_BOX_QUICK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SELECTIVE_BOX_QUICK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ATTENTION(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ATTENTION);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_RANK. The three RANK_*_DETAIL keys that follow are separate
	/// registrations, not sub-fields of this one.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RANK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RANK_FIGHT_DETAIL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RANK_FIGHT_DETAIL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RANK_GUILD_DETAIL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RANK_GUILD_DETAIL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RANK_FELLOW_DETAIL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RANK_FELLOW_DETAIL);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_EXPLORE. The WORLD_EXPLORE keys elsewhere in the table are different keys
	/// from these plain EXPLORE ones.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EXPLORE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EXPLORE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EXPLORE_CARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EXPLORE_CARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EXPLORE_REPAIR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EXPLORE_REPAIR);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EXPLORE_TEAM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EXPLORE_TEAM);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_FRIEND_LIST. FRIEND_SEARCH and FRIEND_ENEMY_INFO come right after and
	/// read their own members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FRIEND_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FRIEND_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FRIEND_SEARCH(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FRIEND_SEARCH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FRIEND_ENEMY_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FRIEND_ENEMY_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SELECTIVE_BOX(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SELECTIVE_BOX);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SIGN_IN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SIGN_IN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEVEN_DAYS_ACTIVITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEVEN_DAYS_ACTIVITY);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_FIREST_PAY_ACTIVITY. The key uses the member's spelling exactly, so
	/// scripts must use that same spelling.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FIREST_PAY_ACTIVITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FIREST_PAY_ACTIVITY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ACTIVITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ACTIVITY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RANDOM_BOX(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RANDOM_BOX);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_WORLD_EXPLORE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_WORLD_EXPLORE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_WORLD_EXPLORE_OPEN_CHEST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_WORLD_EXPLORE_OPEN_CHEST);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_BADGE_LIST, first of the BADGE keys (combine, enchant, detail, pic,
	/// info). PAGE_ID_PUBLIC_BADGE_INFO is another key again.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BADGE_LIST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BADGE_LIST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BADGE_COMBINE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BADGE_COMBINE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BADGE_ENCHANT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BADGE_ENCHANT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BADGE_DETAIL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BADGE_DETAIL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BADGE_PIC(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BADGE_PIC);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_BADGE_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_BADGE_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_THIRD_WEEK_ACTIVITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_THIRD_WEEK_ACTIVITY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_FOURTH_WEEK_ACTIVITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_FOURTH_WEEK_ACTIVITY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SIMPLE_BATTLE_END(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SIMPLE_BATTLE_END);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ADJUTANT_APPOINTMENT_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ADJUTANT_APPOINTMENT_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TRAIN_MASTER_LEVEL_UP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TRAIN_MASTER_LEVEL_UP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_STAR_MASTER_LEVEL_UP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_STAR_MASTER_LEVEL_UP);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD. The EXPEDITION keys here are separate from
	/// PAGE_ID_EXPEDITION_SWEEP, registered earlier.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EXPEDITION_CHOOSE_SHIP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EXPEDITION_CHOOSE_SHIP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EXPEDITION_END_SCENE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EXPEDITION_END_SCENE);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY, first of six
	/// CROSS_SERVICE_RESOURCE keys. Long names are no problem for Lua string keys, but each one has
	/// to match exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CROSS_SERVICE_RESOURCE_BATTLEFIELD_REPORT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_BATTLEFIELD_REPORT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CROSS_SERVICE_RESOURCE_SEA(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SEA);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK_REWARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK_REWARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PUBLIC_ENEMY_PAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PUBLIC_ENEMY_PAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EQUIP_CHOOSE_CRYSTAL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EQUIP_CHOOSE_CRYSTAL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EQUIP_CRYSTAL_COMBINE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EQUIP_CRYSTAL_COMBINE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SELECT_CONSUME_EQUIP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SELECT_CONSUME_EQUIP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PUBLIC_CHAT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PUBLIC_CHAT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_VIEW_PLAYER(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_VIEW_PLAYER);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_VIEW_FELLOW(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_VIEW_FELLOW);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_SEA_BATTLE. The SEA_BATTLE keys (victory, failed, activity, start combat,
	/// combat, open chest) are all separate lookups.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEA_BATTLE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEA_BATTLE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEA_BATTLE_VICTORY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEA_BATTLE_FAILED(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEA_BATTLE_FAILED);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEA_BATTLE_ACTIVITY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEA_BATTLE_START_COMBAT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEA_BATTLE_START_COMBAT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEA_BATTLE_ACTIVITY_DETAIL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY_DETAIL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEA_BATTLE_COMBAT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEA_BATTLE_COMBAT);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_DIALOG_NEW. It is registered among the SEA_BATTLE keys, far from the
	/// other DIALOG keys, which has no effect because fields are looked up by name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DIALOG_NEW(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DIALOG_NEW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SEA_BATTLE_OPEN_CHEST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SEA_BATTLE_OPEN_CHEST);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_THE_WORLD_OF_ADVENTURE. The ADVENTURE keys after it, and
	/// PID_ADVENTURE_SHOP and PAGE_ID_ADVENTURE_BOSS_RANK_REWARD later, are all distinct.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_THE_WORLD_OF_ADVENTURE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ADVENTURE_DETAIL_PAGE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ADVENTURE_DETAIL_PAGE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ADVENTURE_POP_GET(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ADVENTURE_POP_GET);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ADVENTURE_VICTORY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ADVENTURE_VICTORY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ADVENTURE_RANK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ADVENTURE_RANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ADVENTURE_SWEEPSTART(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ADVENTURE_SWEEPSTART);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PUBLIC_EQUIP_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PUBLIC_EQUIP_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PUBLIC_GEM_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PUBLIC_GEM_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PUBLIC_SHIP_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PUBLIC_SHIP_INFO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PUBLIC_BADGE_INFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PUBLIC_BADGE_INFO);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_EQUIP_LOTTERY_S_FELLOW_REWARD. There are three parallel S_FELLOW_REWARD
	/// keys (EQUIP_LOTTERY, ACTIVITY_LOTTERY, plain LOTTERY), each with its own member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EQUIP_LOTTERY_S_FELLOW_REWARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EQUIP_LOTTERY_S_FELLOW_REWARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_EQUIP_LOTTERY_BAR_VIEW(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_EQUIP_LOTTERY_BAR_VIEW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ACTIVITY_LOTTERY_S_FELLOW_REWARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_S_FELLOW_REWARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ACTIVITY_LOTTERY_BAR_VIEW(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_BAR_VIEW);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_LOTTERY_BAR_VIEW, the unprefixed one of the three BAR_VIEW keys. It does
	/// not fall back to the EQUIP or ACTIVITY forms.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_LOTTERY_BAR_VIEW(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_LOTTERY_BAR_VIEW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_LOTTERY_S_FELLOW_REWARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_LOTTERY_S_FELLOW_REWARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TREASURE_SHIP_GAME(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME);
		return 1;
	}

	/// <summary>
	/// Getter for PID_EQUIP_INFO_NEW, the third EQUIP_INFO key, alongside PID_EQUIP_INFO and
	/// PID_EQUIP_INFO_OLD.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_EQUIP_INFO_NEW(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_EQUIP_INFO_NEW);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PID_ADVENTURE_SHOP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PID_ADVENTURE_SHOP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PARTY_DAY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PARTY_DAY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MASTER_LEVEL_UP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MASTER_LEVEL_UP);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_PHOTO_DRAWCARD. PAGE_ID_PHOTO_DRAWCARD_HELP is a longer, separate key;
	/// matching is exact, never by prefix.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PHOTO_DRAWCARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PHOTO_DRAWCARD);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PHOTO_REWARDS(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PHOTO_REWARDS);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PHOTO_SHARE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PHOTO_SHARE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_PHOTO_DRAWCARD_HELP(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_PHOTO_DRAWCARD_HELP);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SAILING_RANK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SAILING_RANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SAILING_BATTLE_END(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SAILING_BATTLE_END);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SAILING_RANK_REWARD_RULE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SAILING_RANK_REWARD_RULE);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_SAILING_ENERMY. The key uses the member's exact spelling, so scripts must
	/// use it as well.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_SAILING_ENERMY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_SAILING_ENERMY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ADVENTURE_BOSS_RANK_REWARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ADVENTURE_BOSS_RANK_REWARD);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_XIAO_WO. The name is used as it stands in both the key and the member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_XIAO_WO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_XIAO_WO);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_USER_SUMMARY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_USER_SUMMARY);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ARENA_MAIN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ARENA_MAIN);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_ARENA_START(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_ARENA_START);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_MISSION_NOTICE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_MISSION_NOTICE);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_GM. Like every key in this table it is registered as soon as Register
	/// runs; the binding adds no condition on when it can be read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_GM(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_GM);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_TEST(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_TEST);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_HORN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_HORN);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_DalmCardPopupGetPage, the one mixed-case key in the table. Lua lookups
	/// are case-sensitive, so the key must be written exactly like this.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DalmCardPopupGetPage(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DalmCardPopupGetPage);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_DALMCARDROLE, upper case throughout, unlike the key just above that
	/// shares its DalmCard prefix.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_DALMCARDROLE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_DALMCARDROLE);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_RELIC_FIGHT, first of the RELIC keys that close the table (fight result,
	/// kill honor rank, start, information, reward, battle report).
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RELIC_FIGHT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RELIC_FIGHT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RELIC_FIGHT_RESULT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RELIC_FIGHT_RESULT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RELIC_KILL_HONOR_RANK(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RELIC_KILL_HONOR_RANK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RELIC_START(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RELIC_START);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RELIC_INFORMATION(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RELIC_INFORMATION);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RELIC_REWARD(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RELIC_REWARD);
		return 1;
	}

	/// <summary>
	/// Getter for PAGE_ID_RELIC_BATTLEREPORT, the last key in the field table. A new key would go
	/// after it in Register, with a matching getter written like this one.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PAGE_ID_RELIC_BATTLEREPORT(System.IntPtr L)
	{
		// Pushes the last registered member. Like the other getters, the returned 1 must stay in
		// step with the single push.
		LuaScriptMgr.Push(L, UIPageIDs.PAGE_ID_RELIC_BATTLEREPORT);
		return 1;
	}

	/// <summary>
	/// Holds the Type that GetClassType hands to Lua, and GetClassType is its only reader here. As
	/// a static field initializer it is assigned before its first read, so GetClassType never sees
	/// null. It repeats the typeof(UIPageIDs) passed to RegisterLib, so both must change together
	/// if the wrapped type changes.
	/// </summary>
	static System.Type classType = typeof(UIPageIDs);
}
