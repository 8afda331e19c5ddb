/// <summary>
/// Defines named integer codes as public const fields on a single class, so other code can write
/// GameEventIDs.EID_LOGOUT_GAME in place of a bare 11039. The constants sit in loose numeric bands,
/// and declaration order does not follow numeric order. For example, 366 is followed by 89757,
/// while 367 to 369 come after the 90000 series. Because each field is const, C# copies its value
/// into referencing code at compile time, so a changed number reaches another assembly only after
/// that assembly is rebuilt. Nothing in the class enforces distinct values, so before adding a
/// name, search the whole class for the number you pick.
/// </summary>
public class GameEventIDs {
    /// <summary>
    /// No constant in the class is 0 or negative, and the lowest is 1 here, so a zero value never
    /// matches any name below.
    /// </summary>
    public const int EID_DIALOG_EVENT = 1;
    public const int EID_PAGE_EVENT = 2;
    public const int EID_MODLE_CLICK = 3;
    public const int EID_COMMONRES_LOADED = 4;
    public const int EID_LEVEL_LOADED = 5;
    public const int EID_BACKTOSCREEN = 6;
    public const int EID_PAGE_FILLCONTENT = 7;
    public const int EID_UI_CLICKEVENT = 8;
    public const int EID_TUTORIAL_BEGIN = 9;
    public const int EID_TUTORIAL_END = 10;
    public const int EID_TUTORIAL_STEP = 11;
    public const int EID_SWITCHLOADINGSCREEN = 12;
    public const int EID_STORYSTEPNOTICE = 13;
    /// <summary>
    /// The run 1 to 13 above has no gaps, and this line jumps to 21, so 14 to 20 have no name
    /// anywhere in the class. Despite its Battle prefix, this value sits far from the other Battle
    /// codes at 1001 and up.
    /// </summary>
    public const int EID_Battle_BossTotalDamage = 21;
    
    /// <summary>
    /// This band runs from 50 to 61 with no gaps, twelve names in all. No constant in the class
    /// uses 22 to 49 or 62 to 99.
    /// </summary>
    public const int EID_ACCOUNT_LINEUP = 50;
    public const int EID_ACCOUNT_LOGIN = 51;
    public const int EID_GAMESERVER_LOGIN = 52;
    public const int EID_CONNECTION_EVENT = 53;
    public const int EID_GOT_SERVERLIST = 54;
    public const int EID_CHANGE_SERVER = 55;
    public const int EID_REGISTER = 56;
    public const int EID_GOTSERVERNOTICE = 57;
    public const int EID_SDK_LOGIN = 58;
    public const int EID_SDK_LOGINOUT = 59;
    public const int EID_MAINCITY_CAMERA_CLEAN = 60;
    public const int EID_GOT_RECOMMEND_SERVER = 61;

    /// <summary>
    /// 100 stands alone between the 61 band and the 110 band. 101 to 109 are unused, but a value
    /// placed near it must still be checked against 110 and up.
    /// </summary>
    public const int EID_CUSTOM = 100;

//game internal events id
    public const int EID_Battle_Start = 1001;
    /// <summary>
    /// The run that starts with EID_Battle_Start (1001) on the line above continues here to 1020,
    /// with only 1015 left out. Numbers just below 1001 are taken: 998, 999 and 1000 are declared
    /// near the end of the class.
    /// </summary>
    public const int EID_Battle_MapLoad = 1002;
    public const int EID_Battle_FighterCreate = 1003;
    public const int EID_Battle_AvatarLoad = 1004;
    public const int EID_Battle_CreateEffect = 1005;
    public const int EID_Battle_RemoveEffect = 1006;
    public const int EID_Battle_InitEffectDictionary = 1007;
    public const int EID_Battle_FighterDie = 1008;
    public const int EID_Battle_Damage = 1009;
    public const int EID_Battle_StoryOver = 1010;
    public const int EID_Battle_SkillSSkill = 1011;
    public const int EID_Battle_SkillStart = 1012;
    public const int EID_Battle_SkillOver = 1013;
    public const int EID_Battle_SSkillStart = 1014;
    /// <summary>
    /// 1015 is skipped here, because EID_Battle_SSkillStart is 1014 and this line jumps to 1016.
    /// </summary>
    public const int EID_Battle_MoveFinished = 1016;
    public const int EID_Battle_Combo = 1017;
    public const int EID_Battle_DamageValue = 1018;
    public const int EID_Battle_RemoveAllEffect = 1019;
    public const int EID_Battle_Condition = 1020;
    
    /// <summary>
    /// This band is declared after the 1001 to 1020 run but numbered from 110, so here, as
    /// elsewhere, the neighbouring lines do not show which values are free.
    /// </summary>
    public const int EID_BATTLE_SCENE_INFO = 110;
    public const int EID_BATTLE_START_DUNGEON = 111;
    public const int EID_BATTLE_END_DUNGEON = 112;
    public const int EID_DUNBEON_OPENSCENE = 113;
    public const int EID_SWEEP_RESULT = 114;
    public const int EID_BOX_REWORD = 115;
    public const int EID_BATTLE_END = 116;
    public const int EID_BATTLE_START_ARENA = 117;
    public const int EID_BATTLE_END_ARENA = 118;
    public const int EID_FRESH_DUNGEONSCENE = 119;
    public const int EID_BATTLE_START_TOWER = 120;
    public const int EID_BATTLE_END_TOWER = 121;
    public const int EID_BATTLE_REPAIR_TOWER = 122;
    /// <summary>
    /// 123 is skipped between EID_BATTLE_REPAIR_TOWER (122) and this line, and no other constant in
    /// the class takes it.
    /// </summary>
    public const int EID_QUICK_BATTLE_GETREWARD_CLOSE = 124;
    public const int EID_GETREWARD_CLOSE = 125;
    public const int EID_GETREWARD_OPEN = 126;
    public const int EID_FELLOW_GET_CLOSE = 127;
    public const int EID_FELLOW_GET_OPEN = 128;
    public const int EID_JACKBACK_GOTHERO = 129;
    public const int EID_GOT_USERSERVERLIST = 130;
    public const int EID_FELLOW_GET_SCROLL_CLOSE = 131;
    public const int EID_FELLOW_GET_SCROLL_OPEN = 132;
    public const int EID_FELLOW_RELATION_ACTIVE_CLOSE = 133;
    public const int EID_FELLOW_RELATION_ACTIVE_SUCCESS = 134;
    public const int EID_FTEAM_REQUESTINFO = 135;
    public const int EID_FTEAM_TEAMSWITCH = 136;
    public const int EID_FTEAM_FELLOWSWITCH = 137;
    public const int EID_FTEAM_EQUIPMENTSWITCH = 138;
    public const int EID_FTEAM_SETCAPTAIN = 139;
    public const int EID_FELLOW_RESET = 140;
    /// <summary>
    /// The 110 band ends at 141. 142 to 159 have no name before the next band starts at 160.
    /// </summary>
    public const int EID_FELLOW_RESET_DATA = 141;
    
    /// <summary>
    /// These are fourteen codes, 160 to 173, with no gaps. 174 to 199 carry no name in the class.
    /// </summary>
    public const int EID_GEM_FRAGMENT_GOT = 160;
    public const int EID_GEM_BLESS = 161;
    public const int EID_GEM_QUEALITYUP = 162;
    public const int EID_GEM_SAVE_BLESS = 163;
    public const int EID_GEM_SNATCH_GOT_ENEMY = 164;
    public const int EID_GEM_START_SNATCH = 165;
    public const int EID_GEM_END_SNATCH = 166;
    public const int EID_GEM_GOT_BOX_INFO = 167;
    public const int EID_GEM_OPEN_BOX = 168;
    public const int EID_GEM_CONSUME_CHANGE = 169;
    public const int EID_GEM_CONBINE_FRAGMENT = 170;
    public const int EID_GEM_RESET = 171;
    public const int EID_GEM_LIST_GOT = 172;
    public const int EID_GEM_MELT_SUCCESS = 173;
    
    /// <summary>
    /// 200 to 211 are contiguous even though several names in the run do not start with MAP_, so
    /// the band is set by number, not by name.
    /// </summary>
    public const int EID_MAP_ELEMENT_CLICK = 200;
    public const int EID_MAP_DRAG = 201;
    public const int EID_MAP_LIST_GOT = 202;
    public const int EID_MAP_CONDITION_UNLOCK = 203;
    public const int EID_MOUSE_PRESS_STATE = 204;
    public const int EID_MAP_END_DRAG = 205;
    public const int EID_MAP_CHECK = 206;
    public const int EID_MAIN_BROADMSG = 207;
    public const int EID_GM_BROADMSG = 208;
    public const int EID_SWITCH_SCENE_TYPE = 209;
    public const int EID_MAP_SWITCH = 210;
    public const int EID_CLOSE_GUILD_TRAINING = 211;

    /// <summary>
    /// 250 and its neighbour 251 below form a pair of their own. 212 to 249 and 252 to 296 have no
    /// name anywhere in the class.
    /// </summary>
    public const int EID_USE_POTION = 250;
    
    public const int EID_CLICK_POTION = 251;

    /// <summary>
    /// This band begins at 297 and runs to 327. The only hole is 314 to 318, where declaration
    /// jumps from EID_TASK_SCORE_GET_STATE to EID_TEMP_BAG_GET.
    /// </summary>
    public const int EID_LOTTERY = 297;
    public const int EID_00_00_TIME_NOTIFY = 298;
    public const int EID_SEND_GIFT_CODE = 299;
    public const int EID_ITEM_LIST_INFO = 300;
    public const int EID_SHOP_LIST_INFO = 301;
    public const int EID_FELLOW_LIST_INFO = 302;
    public const int EID_BAG_USE_ITEM = 303;
    public const int EID_PLAYER_INFOR_UPDATE = 304;
    public const int EID_SKILL_POINT_INFO = 305;
    public const int EID_SERVER_TIME_NOTIFY = 306;
    public const int EID_LOTTERY_INFO = 307;
    public const int EID_PLAYER_INFOR_CHANGE_MESSAGEBACK = 308;
    public const int EID_TASK_LIST_INFO = 309;
    public const int EID_TASK_COMPLETED = 310;
    public const int EID_TASK_REWARDED = 311;
    public const int EID_TASK_UPDATED = 312;
    public const int EID_TASK_SCORE_GET_STATE = 313;
    /// <summary>
    /// 319 directly follows 313 in declaration order. The five numbers in between stay unclaimed by
    /// any constant.
    /// </summary>
    public const int EID_TEMP_BAG_GET = 319;
    public const int EID_TOWER_LIST_INFO = 320;
    public const int EID_TOWER_START = 321;
    public const int EID_TOWER_END = 322;
    public const int EID_TOWER_BRIDGE = 323;
    public const int EID_USE_EXP_ITEM = 324;
    public const int EID_BUY_SPECIAL_ITEM = 325;
    public const int EID_HERO_PEACE = 326;
    public const int EID_CLOSE_GET_HERO = 327;

    /// <summary>
    /// 330 to 348 run with no gaps. SHIP_ and UI_SHIP_TRADE_ names share one numeric sequence, so a
    /// new name with either prefix cannot reuse anything in that range.
    /// </summary>
    public const int EID_SHIP_LIST_INFO = 330;
    public const int EID_SHIP_PART_INFO = 331;
    public const int EID_SHIP_LEVEL_UP = 332;
    public const int EID_SHIP_INFO_REFRESH = 333;
    public const int EID_SHIP_TRADE_BUY_GOODS = 334;
    public const int EID_UI_SHIP_TRADE_REFRESH_BOTTOM = 335;
    public const int EID_UI_SHIP_TRADE_GET_HELPER = 336;
    public const int EID_UI_SHIP_TRADE_REFRESH_MID = 337;
    public const int EID_UI_SHIP_TRADE_CLOSE_SEA = 338;
    public const int EID_UI_SHIP_TRADE_SELL_OR_BUY_SUCCESS = 339;
    public const int EID_UI_SHIP_TRADE_AGAIN = 340;
    public const int EID_UI_SHIP_TRADE_LUCKY_HAPPEN = 341;
    public const int EID_UI_SHIP_TRADE_ROB_HAPPEN = 342;
    public const int EID_UI_SHIP_TRADE_REFRESH_GOODS = 343;
    public const int EID_UI_SHIP_TRADE_REFRESH_SEA = 344;
    public const int EID_UI_SHIP_TRADE_CLOSE = 345;
    public const int EID_SHIP_RED_POINT_REFRESH = 346;
    public const int EID_SHIP_OPEN_SEA = 347;
    public const int EID_SHIP_GOT_SHIP = 348;

    /// <summary>
    /// 350 stands alone. 349 and 351 to 360 have no name in the class.
    /// </summary>
    public const int EID_LEVEL_UP_POP = 350;

    /// <summary>
    /// 361 to 365 continue into EID_RESOURCE_GOLD_GET_FINISH_COUNT (366) just below and into the
    /// RESOURCE codes 367 to 369 declared after the 90000 series. Together they form an unbroken
    /// 361 to 369 run that is split across two places.
    /// </summary>
    public const int EID_BADGE_PLAY_GET_FINISH_COUNT = 361;
    public const int EID_TREASURE_PLAY_GET_INFO = 362;
    public const int EID_TREASURE_PLAY_CHOOSE_SCENE = 363;
    public const int EID_TREASURE_PLAY_RESTART = 364;
    public const int EID_TREASURE_PLAY_ENTERTIMES_CHANGED = 365;
    
    /// <summary>
    /// After 366 the declarations jump to 89757. 367 only looks free here, because it belongs to
    /// EID_RESOURCE_EXP_GET_FINISH_COUNT further down.
    /// </summary>
    public const int EID_RESOURCE_GOLD_GET_FINISH_COUNT = 366;
    /// <summary>
    /// These are twelve codes, 89757 to 89768, with no gaps. GOLDCLASH and MAGICCLASH names
    /// interleave at first and then come in groups of three. 89769 to 90000 carry no name.
    /// </summary>
    public const int EID_GOLDCLASH_GET_FINISH_COUNT = 89757;
    public const int EID_MAGICCLASH_GET_FINISH_COUNT = 89758;
    public const int EID_GOLDCLASH_GET_INFO = 89759;
    public const int EID_MAGICCLASH_GET_INFO = 89760;
    public const int EID_GOLDCLASH_BUYCOUNT = 89761;
    public const int EID_MAGICCLASH_BUYCOUNT = 89762;
    public const int EID_GOLDCLASH_RANK = 89763;
    public const int EID_GOLDCLASH_REWARD = 89764;
    public const int EID_GOLDCLASH_GET_RANKDETAIL = 89765;
    public const int EID_MAGICCLASH_RANK = 89766;
    public const int EID_MAGICCLASH_REWARD = 89767;
    public const int EID_MAGICCLASH_GET_RANKDETAIL = 89768;
    
    /// <summary>
    /// The 90000 series starts here at 90001 and climbs through 90035 across several small groups
    /// with no gaps. 90100 is the only value in this part declared out of order.
    /// </summary>
    public const int EID_ATTENTION_GET_DICE = 90001;
    public const int EID_ATTENTION_GET_SHIP_INFO = 90002;
    
    public const int EID_GET_LUCKY_ROULETTE = 90003;
    public const int EID_GET_LUCKY_ROULETTE_REFRESH = 90004;
    public const int EID_GET_LUCKY_ROULETTE_GO = 90005;
    public const int EID_GET_LUCKY_ROULETTE_WISH = 90006;
    
    public const int EID_GET_GET_GLOBAL_RANK_ATTENTION = 90007;
    public const int EID_GET_GET_RANK_ATTENTION = 90008;
    
    public const int EID_GET_GET_DAILY_GUILD_MAP = 90009;
    public const int EID_GET_GET_ONCE_GUILD_MAP = 90010;

    public const int EID_PERSON_BOSS_BANISH = 90011;
    public const int EID_PERSON_BOSS_SHARE = 90012;
    
    public const int EID_GET_NEW_SHOUCHONG = 90013;
    public const int EID_GET_NEW_SHOUCHONG_REWARD = 90014;
    public const int EID_GET_NEW_SHOUCHONGCHECK = 90015;
    public const int EID_GET_NEW_SHOUCHONGEND = 90016;

    /// <summary>
    /// 90100 is declared between 90016 and 90017, and numeric order resumes with 90017 on the next
    /// line. The 90001 to 90035 sequence is broken only in declaration order, not in value.
    /// </summary>
    public const int EID_RECHARGE_RANK_INFO = 90100;
    public const int EID_GET_MYSTERY_PUB_CLOSE = 90017;
    public const int EID_GET_EQUIP_PUB_CLOSE = 90018;
    
    public const int EID_GET_WORLD_CHAT_HISTORY_TEN = 90019;

	public const int EID_GET_BASEBOSS_INFO = 90020;
	public const int EID_GET_BASEBOSS_COURAGE = 90021;
	public const int EID_GET_BASEBOSS_STAGEREWARD = 90022;
	public const int EID_GET_BASEBOSS_RANKINFO = 90023;
	public const int EID_BASE_BOSS_FIGHT = 90024;
	public const int EID_BASEBOSS_BATTLE_RESULT = 90025;

    /// <summary>
    /// 90026 to 90029 continue the sequence directly after EID_BASEBOSS_BATTLE_RESULT (90025).
    /// </summary>
    public const int EID_GET_WISH_ROULETTE = 90026;
    public const int EID_GET_WISH_ROULETTE_GO = 90027;
    public const int EID_GET_WISH_ROULETTE_GET_STAGE_REWARD = 90028;
    public const int EID_GET_WISH_ROULETTE_GET_RANK = 90029;
    
    public const int EID_GET_UNLOCK_BOOK_BUFF = 90030;
    public const int EID_GET_UNLOCK_WHOLE_FAMILY = 90031;
    public const int EID_BOOK_INFO_BACKTO_MAINCITY = 90032;
    public const int EID_BOOK_INFO_BACKTO_MAINCITY_RESET_CAMERA = 90033;

    /// <summary>
    /// 90034 and 90035 end the 90001 run. 90036 to 90099 carry no name, and 90100 is already taken
    /// further up.
    /// </summary>
    public const int EID_GET_SECKILL_ITEM = 90034;
    public const int EID_GET_SECKILL_CONFIG = 90035;

    /// <summary>
    /// These three drop back to the low range, where 367 to 369 continue 366 from
    /// EID_RESOURCE_GOLD_GET_FINISH_COUNT. That constant is declared before the 89757 band.
    /// </summary>
    public const int EID_RESOURCE_EXP_GET_FINISH_COUNT = 367;
    public const int EID_RESOURCE_GOLD_GET_INFO = 368;
    public const int EID_RESOURCE_EXP_GET_INFO = 369;

    /// <summary>
    /// 410 and 411 stand apart. 370 to 409 and 412 to 419 have no name in the class.
    /// </summary>
    public const int EID_REFRESH_TRAINING_CAMP = 410;
    public const int EID_GET_TRAIN_ACCELERATE_INFO = 411;

    /// <summary>
    /// 420 to 427 run with no gaps. 428 to 499 are unused.
    /// </summary>
    public const int EID_BADGE_LIST = 420;
    public const int EID_BADGE_UPGRADE = 421;
    public const int EID_BADGE_COMBINE = 422;
    public const int EID_BADGE_ENCHANT = 423;
    public const int EID_BADGE_EQUIP = 424;
    public const int EID_BADGE_UPGRADE_SELECTED= 425;
    public const int EID_BADGE_ENCHANT_SELECTED = 426;
    public const int EID_BADGE_RESET = 427;

    /// <summary>
    /// The 500 band runs to 555 with only 507 missing, then jumps to 584. Names here mix UI,
    /// Battle, Boss and other prefixes, so the grouping is by number only.
    /// </summary>
    public const int EID_UI_Create = 500;
    public const int EID_UI_Close = 501;
    public const int EID_UI_LoadSuccess = 502;
    public const int EID_UI_LoadFail = 503;
    public const int EID_UI_MgrInit = 504;
    public const int EID_Battle_skillHorPanel = 505;
    public const int EID_Battle_AutoFight = 506;
    /// <summary>
    /// 507 is skipped between EID_Battle_AutoFight (506) and this line.
    /// </summary>
    public const int EID_SceneSwitch = 508;
    public const int EID_OpenScene = 509;
    public const int EID_ClosedMonsterUI = 510;
    public const int EID_ClosedDungeonUI = 511;
    public const int EID_ClosedSceneUI = 512;
    public const int EID_SkillPointsChanged = 513;
    public const int EID_RagePointsChanged = 514;
    public const int EID_LifeChanged = 515;
    public const int EID_Battle_Pause = 516;
    public const int EID_ChangedSkillPanel = 517;
    public const int EID_ShowReadyGo = 518;
    public const int EID_ShowGo = 519;
    public const int EID_ShowCombo = 520;
    public const int EID_ShowSkillName = 521;
    public const int EID_ShowSSkillName = 522;
    public const int EID_SetWave = 523;
    public const int EID_BossLifeChanged = 524;
    public const int EID_BossFengYin = 525;
    public const int EID_BossDrag = 526;
    public const int EID_BossFengYinEffectOver = 527;
    
    /// <summary>
    /// 528 to 555 carry the 500 band on past the blank line above. The blank line marks no change
    /// in numbering.
    /// </summary>
    public const int EID_Dialogue_ActionEnd = 528;
    public const int EID_CurSceneDialogueEnd = 529;
    public const int EID_NextDialogue = 530;
    public const int EID_ShowMainScene = 531;
    public const int EID_GetFellowEnd = 532;
    public const int EID_UI_REFRESH = 533;
    public const int EID_UI_FELLOW_REFRESH = 534;
    public const int EID_UI_MATERIAL_REFRESH = 535;
    public const int EID_UI_ENCHANT_REFRESH = 536;
    public const int EID_UI_INVENTORY_REFRESH = 537;
    public const int EID_UI_SKILLUP_REFRESH = 538;
    public const int EID_UI_RECIPE_REFRESH = 539;
    public const int EID_FRESH_EQUIP_INFO_PAGE = 540;
    public const int EID_UI_REFRESH_PREFAB_TEAM = 540;
    public const int EID_UI_SELECT_PREFAB_TEAM = 541;
    public const int EID_DRAWCARD_RESP = 542;
    public const int EID_EQUIP_LEVEL_UP = 543;
    public const int EID_UI_FELLOW_QUALITY_UP = 544;
    public const int EID_FELLOW_STAR_UP = 545;
    public const int EID_FELLOWDTEAM_CHANGE = 546;
    public const int EID_UI_FELLOW_GET = 547;
    public const int EID_BUY_SKILL_POINT = 548;
    public const int EID_UI_FELLOW_DETAIL_CLOSE = 549;
    public const int EID_FELLOW_POTENTIAL_ACTIVE = 550;
    public const int EID_SHOW_BOX_EFFECT = 551;
    public const int EID_GET_FELLOW_CLOSE = 552;
    public const int EID_SELL_FELLOW_FRAMEMENT = 553;
    public const int EID_UI_FELLOW_DETAIL_OPEN = 554;
    public const int EID_HIDE_BOX_EFFECT = 555;
    /// <summary>
    /// Numbering jumps here from 555 to 584, so 556 to 583 carry no name. 584 to 599 then run
    /// without gaps into the 600 codes below.
    /// </summary>
    public const int EID_EQUIP_RESET = 584;
    public const int EID_EQUIP_ENCHANT_SUCCESS = 585;
    public const int EID_CRYSTAL_COMBINE = 586;
    public const int EID_EQUIP_BREAKTHROUGHT_UP = 587;
    public const int EID_EQUIP_ENCHANT_REFRESH = 588;
    public const int EID_EQUIP_BREAKTHROUGH_CONSUME_CHANGE = 589;
    public const int EID_EQUIP_LIST_INFO = 590;
    public const int EID_EQUIP_REFINE_UP = 591;
    public const int EID_EQUIP_CHANGE_GEM = 592;
    public const int EID_EQUIP_CHANGE_LOCK = 593;
    public const int EID_EQUIP_MELT_SUCCESS = 594;
    public const int EID_EQUIP_GEM_SUCCESS = 595;
    public const int EID_FELLOW_ANGLE_UP = 596;
    public const int EID_EQUIP_ALL_UP = 597;
    public const int EID_EQUIP_GET = 598;
    public const int EID_EQUIP_GET_CLOSE = 599;
    
    /// <summary>
    /// 600 opens a short run that ends at 604. The extra spaces before the equals sign are
    /// formatting only.
    /// </summary>
    public const int EID_DialogStart   = 600;
    
    public const int EID_STORY_QUERY = 601;
    public const int EID_STORY_DOING = 602;
    public const int EID_STORY_DONE = 603;

    /// <summary>
    /// 604 follows 603 even though a blank line separates them. No constant uses 605 to 700.
    /// </summary>
    public const int EID_EQUIP_MASTER_LEVEL_CHANGED = 604;

    /// <summary>
    /// 701 to 710 run with no gaps, ten codes in all.
    /// </summary>
    public const int EID_SYNC_SHIP_LIST = 701;
    public const int EID_SYNC_STAMINA_STATUS = 702;
    public const int EID_SYNC_MONTH_CARD_INFO = 703;
    public const int EID_SYNC_ITEM_LIST = 704;
    public const int EID_SYNC_EQUIP_LIST = 705;
    public const int EID_SYNC_FELLOW_LIST = 706;
    public const int EID_SYNC_TREASURE_LIST = 707;
    public const int EID_SYNC_TEAM_LIST = 708;
    public const int EID_SYNC_SERVER_DATA_READY = 709;
    public const int EID_TOTAL_RECHARGE_CHANGE = 710;
    
    /// <summary>
    /// 800 to 803 sit between the 701 band and the 820 band. 711 to 799 and 804 to 819 have no
    /// name.
    /// </summary>
    public const int EID_Battle_RemoveEffectByID = 800;
    public const int EID_Battle_RemoveShineEffect = 801;
    public const int EID_PlotUILoaded = 802;

    public const int EID_Login = 803;
    
    /// <summary>
    /// 821 is skipped, since the list goes from 820 straight to EID_NEW_MAIL_ARRIVE at 822.
    /// </summary>
    public const int EID_ON_GET_MAIL_LIST = 820;
    public const int EID_NEW_MAIL_ARRIVE = 822;
    public const int EID_CHECK_MAIL = 823;
    public const int EID_SEND_GUILD_MAIL_SUCCESS = 824;
    public const int EID_MAIL_DELETE = 825;

    /// <summary>
    /// 840 through 878 form one unbroken range across all the groups below, whatever their
    /// prefixes. Blank lines between the groups do not mark gaps in value.
    /// </summary>
    public const int EID_ON_GET_SIGN_IN = 840;
    public const int EID_FRESH_SIGN_IN = 841;
    public const int EID_GET_SIGN_PRIZE = 842;
    public const int EID_GET_SIGN_DAYS_PRIZE = 843;

    public const int EID_GET_SEVEN_DAYS_REFRESH = 844;
    public const int EID_GET_ACTIVITY_REWARD = 845;
    public const int EID_GET_ACTIVITY_INFO = 846;
    public const int EID_REFRESH_ACTIVITY_INFO = 847;
    public const int EID_GET_ACTIVITY_HOLE = 848;
    public const int EID_GET_ACTIVITY_ROULETTE = 849;
    public const int EID_GET_Might_Rank = 850;
    public const int EID_GET_Might_Player_Rank = 851;
    public const int EID_GET_ACTIVITY_HOLELIST = 852;
    public const int EID_GET_ACTIVTTY_GROWTH_FUND = 853;

    public const int EID_REFRESH_MAINTITLE_REDPOINT = 854;
    public const int EID_ACTIVITY_INFO_SYNC = 855;
    public const int EID_ACTIVTTY_GROWTH_FUND_INFO_SYNC = 856;

    public const int EID_REFRESH_SEVERDAY = 857;
    public const int EID_ACTIVITY_LEVEL_BOX = 858;
    public const int EID_SYNC_REFRESH_MAINTITLE_REDPOINT = 859;

    public const int EID_EXPEDITION_SHIP_INFO_REFRESH=860;
    public const int EID_EXPEDITION_GET_SCENE_INFO=861;
    public const int EID_EXPEDITION_START_DUNGEON=862;
    public const int EID_EXPEDITION_END_DUNGEON=863;
    public const int EID_EXPEDITION_RANK_LIST=864;
    public const int EID_EXPEDITION_TOP_SCORE_RANK=865;
    public const int EID_EXPEDITION_SHIP_INFO_GET=866;

	public const int EID_WEEK_ACTIVITY_STATE_GET = 867;

	public const int EID_CROSS_SERVICE_RESOURCE_GET_INFO = 868;
	public const int EID_CROSS_SERVICE_RESOURCE_GET_SEA_INFO = 869;
	public const int EID_CROSS_SERVICE_RESOURCE_GET_SHIP_INFO = 870;
	public const int EID_CROSS_SERVICE_RESOURCE_GET_REPORT_LIST = 871;
	public const int EID_CROSS_SERVICE_RESOURCE_GET_RANK_LIST = 872;
	public const int EID_CROSS_SERVICE_RESOURCE_GET_TOP_SCORE_RANK = 873;
	public const int EID_CROSS_SERVICE_RESOURCE_ROB_NUM_REFRESH = 874;
	public const int EID_CROSS_SERVICE_RESOURCE_GET_REWARD = 875;
	public const int EID_ACTIVITY_LOTTERY_GET_RANK_LIST = 876;
    
    public const int EID_XIAO_WO_INFO = 877;
    public const int EID_XIAO_WO_BUY = 878;
    
    /// <summary>
    /// 890 to 893 form their own small run. 879 to 889 and 894 to 900 have no name.
    /// </summary>
    public const int EID_GET_BLACK_MARKET = 890;
    public const int EID_EXCHANGE_BLACK_MARKET = 891;
    
    public const int EID_FESTIVAL_ACHIEVEMENT_GETINFO = 892;
    public const int EID_FESTIVAL_ACHIEVEMENT_GETREWARD = 893;

    /// <summary>
    /// 901 to 944 run without gaps across several groups, including the ones already carrying
    /// trailing comments.
    /// </summary>
    public const int EID_Guild_Created = 901;
    public const int EID_Guild_Info = 902;
    public const int EID_Get_Guild_List = 903;
    public const int EID_Join_Guild = 904;
    public const int EID_Join_List_Guild = 905;
    public const int EID_Guild_Audit_Member = 906;
    public const int EID_KICK_MEMBER = 907;
    public const int EID_ASSIGN_POS = 908;
    public const int EID_SEARCH_INFO_BACK = 909;
    public const int EID_CHANGE_ANNO = 910;
    public const int EID_GUILD_SETTING = 911;
    public const int EID_CHANGE_LOGO = 912;
    public const int EID_CLOSE_GUILD = 913;

    public const int EID_Get_Building_Info = 914;
    public const int EID_GET_BUILD_INFO = 915;
    public const int EID_UNION_REWARD_REFRESH = 916;
    public const int EID_KICK_MEMBER_FRESH = 917;

    public const int EID_CHANGE_FRAME = 918;
    public const int EID_DYINFO =919;

    public const int EID_Guild_Join_Request = 920;

    public const int EID_Guild_Donate_Info = 921;
    public const int EID_Guild_Donate_Result = 922;
    public const int EID_GUILD_BATTLE_BASE = 923;
    public const int EID_GUILD_BATTLE_INFO = 924;
    public const int EID_GUILD_BATTLE_GUESS = 925;
    public const int EID_GUILD_BATTLE_ENTER_FIELD = 926;
    public const int EID_GUILD_BATTLE_START = 927;
    public const int EID_GUILD_BATTLE_END = 928;
    public const int EID_GUILD_BATTLE_TOTAL_END = 929;
    public const int EID_GUILD_BATTLE_MEMBER_DIE = 930;
    public const int EID_GUILD_BATTLE_TIME_NOTIFY = 931;
    public const int EID_GUILD_BATTLE_FRESH_SUPPORTCOUNT = 932;
    public const int EID_GUILD_BATTLE_FIELD_END = 933;
    public const int EID_GUILD_BATTLE_LEAVE_FIELD = 934;
    public const int EID_GUILD_REFRESH_COMMON_INFO = 935;          //军团主界面玩家信息刷新
    public const int EID_GUILD_REFRESH_SELF_COMMON_INFO = 936;     //军团自身信息组件刷新
    public const int EID_GUILD_REFRESH_MEMBER = 937;               //团员数据刷新
    public const int EID_GUILD_ACHIEVEMENT_FRESH_STATUS = 938;
    public const int EID_GUILD_HONOR_FRESH_STATUS = 939;
    public const int EID_GUILD_HONOR_LEVEL_UP = 940;
    public const int EID_GUILD_PERSONAL_TASK_FRESH = 941;
    public const int EID_GUILD_GUILD_TASK_FRESH = 942;
    public const int EID_GUILD_GUILD_TASK_REGET = 943;
    public const int EID_GUILD_GUILD_DUNGEON_TASK_FRESH = 944;

    /// <summary>
    /// 960 to 973 run with no gaps. 945 to 959 and 974 to 997 carry no name.
    /// </summary>
    public const int EID_BUY_GOLD_SUCCESS = 960;
    public const int EID_BUY_STAMINA_SUCCESS = 961;
    public const int EID_BUY_VIP_BOX = 962;
    public const int EID_BUY_VIP_RECHARGE = 963;
    public const int EID_MONTH_CARD_INFO = 964;
    public const int EID_MONTH_CARD_GET = 965;
    public const int EID_BUY_ENERGY_SUCCESS = 966;
    public const int EID_BUY_DICE_SUCCESS = 967;
    public const int EID_RECHARGE_IN_ZERO = 968;
    public const int EID_VIP_LEVEL_UP = 969;
    public const int EID_CLOSE_RANDOM_BOX = 970;
    public const int EID_ADJUTANT_FELLOW_CHANGE = 971;
    public const int EID_ADJUTANT_CABIN_LEVEL_UP = 972;
    public const int EID_ADJUTANT_CABIN_CLOSE = 973;
    
    /// <summary>
    /// 998, 999 and 1000 lead straight into the Battle run starting at 1001. That makes 998 to
    /// 1020, minus 1015, one range declared in two places.
    /// </summary>
    public const int EID_OPEN_PAGE = 998;
    public const int EID_CLOSE_PAGE = 999;
    public const int EID_GET_ACTIVTTY_DRAW_CARD = 1000;   
    
    
    //--------------DataEvents---------------
    public const int EID_Data_MgrInit = 9000;
    /// <summary>
    /// Four codes, 9000 to 9003, start after the marker above. The nearest values in use are 1020
    /// below and 9990 above.
    /// </summary>
    public const int EID_Data_AllConfigLoaded = 9001;
    public const int EID_Data_LocalConfigLoaded = 9002;
    public const int EID_Data_SystableConfigLoaded = 9003;

    /// <summary>
    /// 9990 to 9997 run with no gaps, split only by a blank line after 9994. 9998 to 10000 are
    /// unused.
    /// </summary>
    public const int EID_GET_GUILD_DUNGEON_LIST = 9990;
    public const int EID_GET_GUILD_DUNGEON_INFO = 9991;
    public const int EID_GET_GUILD_DUNGEON_RANK = 9992;
    public const int EID_GUILD_DUNGEON_START = 9993;
    public const int EID_GUILD_DUNGEON_END = 9994;

    public const int EID_GET_GUILD_DUNGEON_RANK_TOP = 9995;
    public const int EID_GUILD_RANK_TOP = 9996;
    public const int EID_GUILD_GET_BOX = 9997;
    
    /// <summary>
    /// This task band runs from 10001 to 10040 with two holes, 10031 and 10035.
    /// </summary>
    public const int EID_TASK_SUMMON_FELLOW = 10001;
    public const int EID_TASK_QUALITY_UP = 10002;
    public const int EID_TASK_DUNGEON_PASS = 10003;
    public const int EID_TASK_LEAGUE_LV_UP = 10004;
    public const int EID_TASK_LEAGUE_LV_UP_2 = 10005;
    public const int EID_TASK_FELLOW_STAR = 10006;
    public const int EID_TASK_DUNGEON_STAR = 10007;
    public const int EID_TASK_ONLINE_DURATION = 10008;
    public const int EID_TASK_RECEIVE_STAMINA = 10009;
    public const int EID_TASK_DUNGEON_PASS_2 = 10010;
    public const int EID_TASK_DUNGEON_TIMES = 10011;
    public const int EID_TASK_ARENA_TIMES = 10012;
    public const int EID_TASK_SKILL_LV_UP_TIMES = 10013;
    public const int EID_TASK_LOTTERY_TIMES = 10014;
    public const int EID_TASK_SHOP_TIMES = 10015;
    public const int EID_TASK_MONTH_CARD = 10016;
    public const int EID_TASK_CURRENCY_TIMES = 10017;
    public const int EID_TASK_DUNGEON_SPECIFIED_TIMES = 10018;
    public const int EID_TASK_DUNGEON_SWEEP_TIMES = 10019;
    public const int EID_TASK_EQUIP_BUILD_TIMES = 10020;
    public const int EID_TASK_ENCHANT_TIMES = 10021;
    public const int EID_TASK_DUNGEON_TIMES_2 = 10022;
    public const int EID_TASK_EQUIP_NUMBER = 10023;
    public const int EID_TASK_EQUIP_MASTER_LEVE = 10024;
    public const int EID_TASK_EQUIP_GROUP = 10025;
    public const int EID_TASK_EQUIP_STRENGTH_TIMES = 10026;
    public const int EID_TASK_FELLOW_GREW_TIMES = 10027;
    public const int EID_TASK_EQUIP_STRENGTH_TIMES_2 = 10028;
    public const int EID_TASK_EQUIP_REFINE_TIMES = 10029;
    public const int EID_TASK_AREAN_RANK = 10030;
    /// <summary>
    /// 10031 is skipped between EID_TASK_AREAN_RANK (10030) and this line.
    /// </summary>
    public const int EID_TASK_GUILD_CONTRIBUTION_TIMES = 10032;
    public const int EID_TASK_GEM_LEVEL_UP_TIMES = 10033;
    public const int EID_TASK_GEM_BLESS_TIMES = 10034;
    /// <summary>
    /// 10035 is skipped between EID_TASK_GEM_BLESS_TIMES (10034) and this line.
    /// </summary>
    public const int EID_TASK_CHALLENGE_HEIGHTEST = 10036;
    public const int EID_TASK_CHALLENGE_TIMES = 10037;
    public const int EID_TASK_TRADE_TIMES = 10038;
    public const int EID_TASK_RESOURCES_DUNGEON_TIMES = 10039;
    public const int EID_TASK_CREATE_DAYS = 10040;
    
    
    /// <summary>
    /// 10101 to 10104 form one run, even though a blank line splits it into two pairs.
    /// </summary>
    public const int EID_BATTLE_LEAD_SKILL_ENABLED = 10101;
    public const int EID_BATTLE_LEAD_SKILL_DISABLEED = 10102;
    
    public const int EID_BATTLE_LEAD_CLICK = 10103;
    public const int EID_BATTLE_LEAD_DRAG = 10104;

    //SeaBattle
    public const int EID_SEABATTLE_START = 10201;
    /// <summary>
    /// This continues the run from 10201 on the line above, ending at 10204.
    /// </summary>
    public const int EID_SEABATTLE_USEITEM = 10202;
    public const int EID_SEABATTLE_END = 10203;
    public const int EID_SEABATTLE_REFRESH_TIMES = 10204;

    //ChatPage
    public const int EID_CHAT_PAGE_CLOSE = 10301;
    /// <summary>
    /// This continues from 10301 on the line above, and 10301 to 10310 have no gaps.
    /// </summary>
    public const int EID_CHAT_NEW_WORLD_CHAT = 10302;
    public const int EID_CHAT_NEW_GUILD_CHAT = 10303;
    public const int EID_CHAT_NEW_PRIVATE_CHAT = 10304;
    public const int EID_CHAT_REMVOE_PRIVATE_PLAYER = 10305;
    public const int EID_CHAT_ADD_PRIVATE_PLAYER = 10306;
    public const int EID_HIDE_CHAT_PAGE = 10307;
    public const int EID_REFRESH_CHAT_REDPOINT = 10308;
    public const int EID_ADD_FORBIDDEN_PLAYER = 10309;
    public const int EID_CLEAN_CHAT = 10310;

    //NewBattle
    public const int EID_FIGHTER_SPAWN = 20001;
    /// <summary>
    /// This continues the run from 20001 above, which reaches 20039 with only 20024 absent.
    /// </summary>
    public const int EID_FIGHTER_DIE = 20002;
    public const int EID_FIGHTER_RELIVE = 20003;
    public const int EID_FIGHTER_LIFE_CHANGED = 20004;
    public const int EID_FIGHTER_MANA_CHANGED = 20005;
    public const int EID_FIGHTER_RAGE_CHANGED = 20006;
    public const int EID_FIGHTER_IMMUNITY = 20007;
    public const int EID_FIGHTER_DODGE = 20008;
    public const int EID_FIGHTER_HURT = 20009;
    public const int EID_FIGHTER_HEAL = 20010;
    public const int EID_BATTLE_NEW_SWITCH_AUTOMODE = 20011;
    public const int EID_BATTLE_NEW_START_FIGHTING = 20012;
    public const int EID_BATTLE_NEW_NEXT_WAVE = 20013;
    public const int EID_FIGHTER_DISPOSE = 20014;
    public const int EID_BATTLE_NEW_SHOW_BATTLE_UI = 20015;
    public const int EID_BATTLE_NEW_HIDE_BATTLE_UI = 20016;
    public const int EID_BATTLE_NEW_RESTART = 20017;
    public const int EID_BATTLE_NEW_SKILLPANEL_ENABLE = 20018;
    public const int EID_BATTLE_NEW_FIGHTING_START = 20019;
    public const int EID_BATTLE_NEW_TIMEOUT = 20020;
    public const int EID_BATTLE_NEW_DISPOSED = 20021;
    public const int EID_BATTLE_NEW_SHOW_BATTLE_SCREEN = 20022;
    public const int EID_BATTLE_NEW_HIDE_BATTLE_SCREEN = 20023;
    /// <summary>
    /// 20024 is skipped between EID_BATTLE_NEW_HIDE_BATTLE_SCREEN (20023) and this line.
    /// </summary>
    public const int EID_BATTLE_NEW_STARTING_FIGHT = 20025;
    public const int EID_BATTLE_NEW_SHOW_SSKILL = 20026;
    public const int EID_BATTLE_NEW_BATTLE_STATE_CHANGE = 20027;
    public const int EID_BATTLE_NEW_FIELD_STATE_CHANGE = 20028;
    public const int EID_BATTLE_NEW_ENTER_SKILL = 20029;
    public const int EID_BATTLE_NEW_LEAVE_SKILL = 20030;
    public const int EID_BATTLE_NEW_CAST_BUFF = 20031;
    public const int EID_BATTLE_NEW_ADD_BUFF = 20032;
    public const int EID_BATTLE_NEW_HIT_FLY = 20033;
    public const int EID_BATTLE_NEW_SCENE_BUFF = 20034;
    public const int EID_FIGHTER_KILL_ENEMY = 20035;
    public const int EID_FIGHTER_ADD_RAGE = 20036;
    public const int EID_BATTLE_NEW_SPEED_CHANGE = 20037;
    public const int EID_BATTLE_NEW_AUTO_BATTLE_END = 20038;
	/// <summary>
	/// 20039 is the largest value in the class below the 89757 band.
	/// </summary>
	public const int EID_WORLD_BOSS_BATTLE_NEW_AUTO_BATTLE_END = 20039;

    //TheWorldOfAdventure
    public const int EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_LIST = 10401;
    /// <summary>
    /// These codes continue from 10401 on the line above, through 10416. They are declared after
    /// the 20001 band, so the values step back down here.
    /// </summary>
    public const int EID_THE_WORLD_OF_ADVENTURE_OPEN_NEW_SCENE = 10402;
    public const int EID_THE_WORLD_OF_ADVENTURE_START_DUNGEON = 10403;
    public const int EID_THE_WORLD_OF_ADVENTURE_END_DUNGEON = 10404;
    public const int EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_LIST = 10405;
    public const int EID_THE_WORLD_OF_ADVENTURE_START_SWEEP = 10406;
    public const int EID_THE_WORLD_OF_ADVENTURE_BUY_SWEEP = 10407;
    public const int EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_REWARD = 10408;
    public const int EID_THE_WORLD_OF_ADVENTURE_GET_TREASURE_LIST = 10409;
    public const int EID_THE_WORLD_OF_ADVENTURE_OPEN_TREASURE_BOX = 10410;
    public const int EID_THE_WORLD_OF_ADVENTURE_GET_TREASURE_REWARD = 10411;
    public const int EID_THE_WORLD_OF_ADVENTURE_BUY_BOX_SCOOP = 10412;
    public const int EID_THE_WORLD_OF_ADVENTURE_GET_ADVENTURE_RANK_LIST = 10413;
    public const int EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_BOX_LIST = 10414;
    public const int EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_REWARD = 10415;
    public const int EID_THE_WORLD_OF_ADVENTURE_GET_DUNGEON_PASSED_REWARD = 10416;
	
	//Lottery
	public const int EID_LOTTERY_FAVOURABLE_REWARD = 10501;
	/// <summary>
	/// This pairs with 10501 on the line above. 10503 to 10600 carry no name.
	/// </summary>
	public const int EID_LOTTERY_ITEM = 10502;

    //TreasureShipGame
    public const int EID_TREASURE_SHIP_GAME_INFO_CHANGED = 10601;
    /// <summary>
    /// This continues from 10601 on the line above, through 10604.
    /// </summary>
    public const int EID_TREASURE_SHIP_GAME_DICE_OVER = 10602;
    public const int EID_TREASURE_SHIP_GAME_SWITCH_OPPONENT = 10603;
    public const int EID_TREASURE_SHIP_GAME_GET_DAILY_DICE_SUCCESS = 10604;

    //AdventureShop
    public const int EID_ADVENTURE_SHOP_OPEN_OR_CLOSE = 10701;

    //SeaBattleArena
    public const int EID_REFRESH_ARENA_NEW_RECORD = 10801;

    //ServerNoticePopPage
    public const int EID_GET_SERVER_NOTICE = 11000;

    //SeaBattleMenu
    public const int EID_SEA_BATTLE_REFRESH = 11001;

    //SDK Recharge
    public const int EID_SDK_RECHARGE_SUCCESS = 11002;
    
    //UI动画播放结束
    public const int EID_ANIMATION_COMPLETED = 11003;
    
    //////-----------------------新国战开始-----------------------///////
    public const int EID_GUILD_FIGHT_NOTIFY = 11033;//联盟信息改变国战
    /// <summary>
    /// This continues from 11033 on the line above. 11004 to 11032 carry no name, between
    /// EID_ANIMATION_COMPLETED (11003) and this group.
    /// </summary>
    public const int EID_GUILD_FIGHT_NOTIFY_BATTLE = 11034;//请求国家列表
    public const int EID_GUILD_FIGHT_NOTIFY_APPLY_INVITE = 11035;//请求邀请列表
    public const int EID_GUILD_FIGHT_NOTIFY_BATTLE_END = 11036;//国战结束的回调
    //////-----------------------新国战结束-----------------------///////
    
    public const int EID_RECLAIM_GAMEOBJECT = 11037;
    //主动退出战斗结束
    public const int EID_EXIT_BATTLE_OK = 11038;

    //登出游戏
    public const int EID_LOGOUT_GAME = 11039;
    /// <summary>
    /// This follows 11039 on the line above. 11041 to 11999 have no name in the class.
    /// </summary>
    public const int EID_RELOGIN_OK = 11040;

    //检查ab报错
    public const int EID_GET_CHECK_RES_FAIL = 12000;
    //获取版本信息结束
    public const int EID_CHECK_PACKAGE_UPDATE_OK = 12001;
    //获取列表信息结束
    public const int EID_CHECK_PACKAGE_LIST_OK = 12002;
    //获取服务器列表
    public const int EID_RESPONSE_SERVER_LIST = 12003;
    //获取玩家所在服
    public const int EID_RESPONSE_USER_SERVER = 12004;
	//登录提示
	public const int EID_RESPONSE_SERVER_NOTICE = 12005;
    //检查登录prepare
    public const int EID_CHECK_AUTH = 12006;

    /// <summary>
    /// 12007 to 12009 continue the 12000 sequence without a gap.
    /// </summary>
    public const int EID_SYNC_NTP_FAIL = 12007;
    public const int EID_NTP_CONNECT = 12008;
    public const int EID_REQUEST_SERVER_USER_LIST = 12009;
    //打开选服页面
    public const int EID_OPEN_TEAM_CHOOSE_PAGE_COMPLETED = 12010;
    //推荐服务器返回
    public const int EID_RESPONSE_RECOMMEND_SERVER_OK = 12011;
    /// <summary>
    /// 12012 to 12014 end the run that began at 12000, which has no gaps.
    /// </summary>
    public const int EID_DALMA_CARD_GET_CARDS = 12012;
    public const int EID_DALMA_CARD_VALIDATE_RESULT = 12013;
    public const int EID_DALMA_CARD_RANK_LIST = 12014;
    
    /// <summary>
    /// 12100 to 12102 form a separate three-code run. 12015 to 12099 are unused.
    /// </summary>
    public const int EID_PLAYER_HORN = 12100;
    public const int EID_NEWDALMCARD_MSG = 12101;
    public const int EID_NEWDALMCARD_PLAYNUMREFESH = 12102;


    ////////远古遗迹相关
    public const int EID_RELIC_MAP = 13000;
    //有人加入战场
    public const int EID_RELIC_FIGHT_JOIN = 13001;
    //有人移动
    public const int EID_RELIC_FIGHT_MOVE = 13002;
    //来了新玩家
    public const int EID_RELIC_FIGHT_NEW_PLAYER = 13003;
    //有玩家离开
    public const int EID_RELIC_FIGHT_PLAYER_LEAVE = 13004;
    //有建筑状态发生改变
    public const int EID_RELIC_FIGHT_BUILD_STATUS = 13005;
    //积分变化
    public const int EID_RELIC_FIGHT_POINT = 13006;
    //日志信息
    public const int EID_RELIC_FIGHT_LOG_MESSAGE = 13007;
    //自己开战
    public const int EID_RELIC_FIGHT_BATTLE = 13008;
    //玩家复活
    public const int EID_RELIC_FIGHT_RELIVE = 13009;
    //查看排行榜
    public const int EID_RELIC_FIGHT_RANK = 13010;
    //战报
    public const int EID_RELIC_FIGHT_REPORT = 13011;
    //有人到达遗迹
    public const int EID_RELIC_FIGHT_ARRIVED = 13012;
    //战场结算
    public const int EID_RELIC_FIGHT_RESULT = 13013;
    //建筑挑战红点提示
    public const int EID_RELIC_FIGHT_BUILD_TIPS = 13014;
    //结算界面关闭
    public const int EID_RELIC_FIGHT_RESULT_CLOSE = 13015;
    //MVP
    public const int EID_RELIC_FIGHT_MVP = 13016;
    //遗迹倒计时更新
    public const int EID_RELIC_FIGHT_RELIVE_COUNTDOWN = 13017;
    //查看鹰眼
    public const int EID_RELIC_FIGHT_SHOW_RELST = 13018;
    //查看杀敌列表
    public const int EID_RELIC_FIGHT_SHOW_KILL_NUM = 13019;
    //排名界面关闭
    public const int EID_RELIC_FIGHT_RANK_CLOSE = 13020;
    //战报界面关闭
    public const int EID_RELIC_FIGHT_REPORT_CLOSE = 13021;
    /// <summary>
    /// This resumes the 13000 run after the commented entries, and values stay contiguous from
    /// 13000 through 13041.
    /// </summary>
    public const int EID_RELIC_FIGHT_BATTLE_INFORMATION = 13022;
    public const int EID_RELIC_FIGHT_BATTLE_REFESH_TIME = 13023;

    public const int EID_RELIC_FIGHT_BATTLE_INFORMATION_HAVE_TOPTWO = 13024;
    public const int EID_RELIC_FIGHT_BATTLE_CHAT = 13025;
    public const int EID_RELIC_FIGHT_BATTLE_PLAYER_DEAD = 13026;
    public const int EID_RELIC_FIGHT_BATTLE_CHAT_SHOW = 13027;
    //刷新远古遗迹人数显示
    public const int EID_RELIC_FIGHT_BATTLE_PLAYER_REFESH = 13028;
    //刷新boss,大本营，资源点特效状态
    public const int EID_RELIC_WAR_PAGE_REFRESH_EFFECT = 13029;
    //刷新
    public const int EID_RELIC_FIGHT_BATTLE_ME_OR_ENEMY_DEAD = 13030;
    //建筑点被占领或者攻陷
    public const int EID_RELIC_FIGHT_BATTLE_BUILD_SHOW_OCCUPY_EFFECT = 13031;
    //攻陷建筑点
    public const int EID_RELIC_FIGHT_BATTLE_SHIP_SHOOT_EFFECT = 13032;
    /// <summary>
    /// 13033 and 13034 continue the same number sequence even though their names do not start with
    /// RELIC.
    /// </summary>
    public const int EID_SHARE_FB_RESULT = 13033;
    public const int EID_CHECK_SHOUCHONG_OVER = 13034;

    /// <summary>
    /// 13035 and 13036 carry on the same unbroken 13000 run.
    /// </summary>
    public const int EID_EQUIP_UPGRADE = 13035;
    public const int EID_SHIP_CAPTAIN_SET = 13036;

    /// <summary>
    /// 13037 to 13041 close the class. 13041 is the highest value in the 13000 run, so the next
    /// free sequential number there is 13042.
    /// </summary>
    public const int EID_GET_ACTIVTTY_KAIFU_FUND = 13037;
    public const int EID_BUY_DRAWCARD_TICKET_SUCCESS = 13038;	
    public const int EID_EG_BINGDING_SUCCESS = 13039; //EG邮箱绑定成功
    public const int EID_EMALL_BINGDING_SUCCESS = 13040; // 绑定邮箱成功
    public const int EID_REFRESH_WISH_RED_POINT = 13041;
}
