/*
 * Holds integer identifiers for the game's UI pages and popups as public const int fields of one
 * class, grouped by feature with regions and comments. Each field gives a page a readable name
 * that code can use in place of a literal number. Because the fields are compile-time constants,
 * C# copies their values into every referencing assembly at build time, so changing a value means
 * rebuilding everything that uses it. No method or lookup here checks ranges or uniqueness, so
 * keeping the values distinct depends only on how the fields are written.
 */
using UnityEngine;

/// <summary>
/// The class has no members besides constants and is not marked static, so it can be instantiated,
/// but an instance holds no state. The fields are read through the type name, as in
/// UIPageIDs.PAGE_ID_LOGIN, which yields 101. As written, each value belongs to only one field.
/// </summary>
public class UIPageIDs 
{
    #region 通用
    /// <summary>
    /// The shared dialogs and small confirmation popups take the low values 1 to 16, and the full
    /// pages below start at 101. A new shared popup can take any value from 17 to 99 without
    /// meeting an existing one.
    /// </summary>
    public const int PAGE_ID_DIALOG_OK = 1;         //通用对话框
    public const int PAGE_ID_DIALOG_OKCANCEL = 2;   //通用对话框 确认/取消
    public const int PAGE_ID_DIALOG_ERROR = 3;      //通用对话框 出错错误信息
    /// <summary>
    /// PAGE_ID_CUSTOM sits among the dialog IDs in the text, but its value of 100 lies between that
    /// group's highest value, 16, and the first full page at 101. Position in the file therefore
    /// says nothing about numeric order.
    /// </summary>
    public const int PAGE_ID_CUSTOM = 100;  //自定义UI
    public const int PAGE_ID_ENEMYINFO = 4;
    public const int PAGE_ID_POPUPGET = 5;  //获得面板
    public const int PAGE_ID_BUY_GOLD = 6;  //购买铜钱确认界面
    public const int PAGE_ID_BUY_STAMINA = 7;  //购买体力确认界面
    public const int PAGE_ID_TASK_POPUPGET = 8;  //任务获得面板
    public const int PAGE_ID_GET_HERO_TO_PEACE = 9; //招募英雄遣散
    public const int PAGE_ID_DIALOG_ITEM_OK = 10; //提示框，带物品图标
    public const int PAGE_ID_BUY_DUNGEON_TIMES = 11;  //购买副本次数界面
    public const int PAGE_ID_BUY_ENERGY = 12;  //购买精力界面
    public const int PAGE_ID_BUY_DICE = 13;   //购买骰子界面
    public const int PAGE_ID_SKIP_BATTLE_GET = 14;   //副本扫荡获得物品界面
    public const int PAGE_ID_CONFIRM_CONSUME_GEM = 15;
    /// <summary>
    /// Its comment matches that of PAGE_ID_SKIP_BATTLE_GET, but the values differ (14 versus 16). A
    /// caller choosing between the two sweep result pages gets a different ID depending on which
    /// constant name it uses.
    /// </summary>
    public const int PAGE_ID_QUICK_BATTLE_POPUPGET = 16;   //副本扫荡获得物品界面
    #endregion

    //// 登录界面
    public const int PAGE_ID_LOGIN = 101;
    //// 主界面
    public const int PAGE_ID_MAINSCREEN = 102;
    //// Loading
    public const int PAGE_ID_LOADINGSCREEN = 103;
    //// 剧情Loading
    public const int PAGE_ID_STORY_LOADING_SCREEN = 104;

    // 服务器列表界面
    public const int PAGE_ID_SERVER_LIST = 105;
    // 背包界面
    public const int PAGE_ID_INVENTORY = 106;
    // 英雄列表界面
    public const int PAGE_ID_FELLOW = 107;
    // 招募界面
    public const int PAGE_ID_DRAW_CARD = 108;
    // 商店
    public const int PAGE_ID_SHOP = 109;

    // 英雄详细界面
    public const int PAGE_ID_FELLOW_DETAIL = 110;
    // 装备图纸兑换装备
    public const int PAGE_ID_EQUIP_RECIPE = 111;
    // 英雄获取 飘萍
    public const int PAGE_ID_FELLOW_GET_SCROLL = 112;
    // 附魔
    public const int PAGE_ID_ENCHANT = 113;
    // 主角信息
    public const int PAGE_ID_PLAYER_INFOR = 114;
    // 英雄经验界面
    public const int PAGE_ID_FELLOWEXPPAGE = 115;
    // 任务界面
    public const int PAGE_ID_TASK = 116;

    /// <summary>
    /// PAGE_ID_PLAYER_LEVEL_UP (117) and PAGE_ID_MASTER_LEVEL_UP (366) are separate values, so a
    /// comparison against one never matches the other.
    /// </summary>
    public const int PAGE_ID_PLAYER_LEVEL_UP = 117;
    //新功能开启
    public const int PAGE_ID_NEW_FUNCTION = 118;

    /// <summary>
    /// The PID_ prefix used here and on other fields is only a naming variant. These fields share
    /// the same int space as the PAGE_ID_ ones, so 119 must not be reused under either prefix.
    /// </summary>
    public const int PID_ARENA_RULE_PAGE = 119;//法师演武规则界面

    public const int PID_TOWER_LEVEL_PAGE = 120;//爬塔辟邪界面

    public const int PAGE_ID_VIP_RECHARGE = 121;  //VIP充值页面

    public const int PAGE_ID_TREASURE_HOLE_LIST = 122;//挂机寻宝
    public const int PAGE_ID_TEMP_INVENTORY = 123;//临时背包

    //装备信息
    public const int PID_EQUIP_INFO_OLD = 124;
    /// <summary>
    /// Three equipment info IDs coexist: PID_EQUIP_INFO_OLD at 124, this one at 125 and
    /// PID_EQUIP_INFO_NEW at 363. Switching a caller from one name to another changes the value it
    /// passes.
    /// </summary>
    public const int PID_EQUIP_INFO = 125;

    public const int PID_METERIAL_PATH_FIND = 126;//材料副本寻路界面
    public const int PID_FELLOW_GET = 127;//角色直接使用获得界面

    public const int PID_FELLOW_QUALITY_UP = 128;//角色觉醒界面

    public const int PID_EQUIP_LIST = 129;//装备列表界面
    public const int PID_EQUIP_DETAIL = 130;//装备详细界面

    public const int PID_EQUIP_GEM_LIST = 131;//装备镶嵌宝石列表界面
    public const int PID_EQUIP_MASTER = 132;//装备精通界面

    public const int PID_EQUIP_CHANGE_LIST = 133;//装备可换界面

    public const int PAGE_ID_PLAYER_CHANGENAME = 134;//玩家改名界面

    public const int PAGE_ID_FELLOW_INFO = 135;      //玩家英雄 技能信息
    public const int PAGE_ID_FELLOW_RESET = 136;     //玩家英雄 重生页面

    public const int PAGE_ID_EQUIP_GET = 137;         //装备直接使用获得界面

    /// <summary>
    /// The read-only public info IDs for other data types sit much later, at 341 to 344, rather
    /// than next to this one at 138.
    /// </summary>
    public const int PAGE_ID_PUBLIC_FELLOW_INFO = 138;   //玩家英雄信息界面  （只读）
    public const int PAGE_ID_FELLOW_RELATION = 139;     //英雄伙伴界面
    /// <summary>
    /// This field shares its comment with PAGE_ID_FELLOW_RELATION and with the star-up variant at
    /// 156. The three values 139, 140 and 156 are distinct, so only the field name tells them
    /// apart.
    /// </summary>
    public const int PAGE_ID_FELLOW_RELATION_ACTIVE = 140;     //英雄伙伴界面

    public const int PID_SHIP_TRADE = 141;     //海运界	
    public const int PID_SHIP_TRADE_ADD_SHIP_LIST = 142;     //指定出运界面
    public const int PID_SHIP_TRADE_ADD_HELPER_LIST = 143;     //指定出运协助面板
    public const int PID_SHIP_TRADE_REWARD = 144;     //交易里程碑面板
    public const int PID_SHIP_TRADE_ROB = 145;
    public const int PID_SHIP_TRADE_SEA = 146;

    public const int PID_SHIP_DETAIL = 147;     //船只详细界面=
    public const int PID_SHIP_INFO = 148;     //船只信息界面=

    public const int PID_SHIP_CHANGE_LIST = 149;//船只可换界面
    public const int PAGE_ID_GUILD_TRAIN_CAMP = 150;     //英雄培养营（公会）

    public const int PAGE_ID_GUILD_BUILDING = 151;     //公会建设

    public const int PAGE_ID_MEMBER_INFOR = 152;            //玩家信息

    public const int PAGE_ID_MERCENARY = 153;    //玩家临时招募面板

    public const int PAGE_ID_UNION_LOGO = 154;//公会图腾面板
    public const int PAGE_ID_CREATE_GUILD = 155;     //成为缔盟者

    public const int PAGE_ID_FELLOW_RELATION_STAR_UP_ACTIVE = 156;     //英雄伙伴界面

    public const int PAGE_ID_TRAINING_FELLOW_CHANGE = 157; //英雄更换

    public const int PAGE_ID_MANAGE_MEMBER = 158;     //管理成员

    public const int PAGE_ID_UNION_SET = 159;     //公会设置

    public const int PAGE_ID_GUILD = 160; //公会首页

    public const int PAGE_ID_MONTH_CARD = 161;//月卡信息面板

    public const int PAGE_ID_GUILDBATTLE_RESULT = 162;//公会战结果界面


    public const int PAGE_ID_GUILD_INSTANCE_OPEN = 163;     //公会副本开启
    public const int PAGE_ID_GUILD_INSTANCE_GO = 164;       //前往公会副本
    public const int PAGE_ID_GUILD_AD = 165;                //通告

    /// <summary>
    /// These four fields use PAGE_ as their prefix, without the _ID part, so a search for PAGE_ID_
    /// will not find 166 to 169.
    /// </summary>
    public const int PAGE_GUILD_BATTLE_LIST = 166;     //战场列表
    public const int PAGE_GUILD_BATTLE_PREPARE = 167;     //战前准备
    public const int PAGE_GUILD_BATTLE_FIGHT = 168;     //战场战斗
    public const int PAGE_GUILD_BATTLE_RESULT = 169;     //公会战 - 战报结算界面

    public const int PAGE_ID_HELP_RULE = 170;// 功能规则       

    public const int PAGE_ID_CHALLENGE = 171;   //挑战界面

    public const int PAGE_ID_DAILY_ACTIVITY = 172;//日常活动

    public const int PAGE_ID_GUILD_HONOR_HALL = 173;//公会荣誉殿堂
    public const int PAGE_ID_GUILD_TASK = 174;//公会任务
    public const int PAGE_ID_GUILD_ACHIEVEMENT_INFO = 175;//公会成就简介界面
    public const int PAGE_ID_GUILD_HONOR_INFO = 176;//公会荣誉殿堂简介
    public const int PAGE_ID_GUILD_HONOR_LEVEL_UP = 177;//荣誉升师界面

    public const int PAGE_ID_GUILD_ACCELERATED_TRAINING = 178;//加速训练

    public const int PAGE_ID_GUILD_TRAINER_VIEW = 179;   //训练师详情

    public const int PAGE_ID_GUILD_MEMBER_DETAILS = 180;          //公会成员详情

    public const int PAGE_ID_VIP_UP = 181;     //vip 升级弹出界面
    public const int PAGE_ID_SHOP_SELL_GOLD = 182; //提醒是否出售提醒框（铜钱单位）
    public const int PAGE_ID_EQUIP_REFINE_UNLOCK = 183;  //装备精炼镶嵌孔解锁界面
    public const int PAGE_ID_STAR_TRAINING_MASTER = 184;  //伙伴等级详细
    public const int PID_EQUIP_RESET = 185;     //装备-重生

    public const int PID_GUILD_ACCELERATION_DETAILS = 186;      //公会加速详情(结束训练)

    public const int PID_ACTIVITY_LOTTERY_PAGE = 187;     //装备抽卡页面 (装备活动)
    public const int PAGE_ID_EQUIP_LOTTERY_PAGE = 188;     //装备抽卡页面
    //战斗系统
    public const int PAGE_ID_EQUIP_GET_SCROLL = 189;      //装备获取-详情

    /// <summary>
    /// The battle and dungeon IDs begin a new run at 200, which leaves 190 to 199 unassigned after
    /// PAGE_ID_EQUIP_GET_SCROLL at 189.
    /// </summary>
    public const int PAGE_ID_BATTLESCREEN = 200;
    public const int PAGE_ID_BATTLEVICTORYPAGE = 201;
    public const int PAGE_ID_BATTLELOSTPAGE = 202;
    public const int PAGE_ID_BATTLE_PAUSE = 203;

    public const int PAGE_ID_DUNGEON_SCENE = 204;
    public const int PAGE_ID_DUNGEON_SELECT_TEAM = 205;
    public const int PAGE_ID_DUNGEON_SWEEP = 206;
    public const int PAGE_ID_BOXREWORD = 207;
    public const int PAGE_ID_FLYWORD = 208;
    public const int PAGE_ID_RANDOMBOXREWORD = 209;

    public const int PAGE_ID_DUNGEON_SELECT_TEAM2 = 210;
    public const int PAGE_ID_DUNGEON_SELECT_TEAM_PVP = 211;//剿灭海盗选择队伍时弹出

    public const int PAGE_ID_EXPEDITION_SWEEP = 212;

    public const int PAGE_ID_BATTLE_DATA_PAGE = 213;//战斗数据界面

	public const int PAGE_ID_FELLOW_CHANGE = 214;

    //// Prefab
    public const int PAGE_ID_FELLOW_PREFAB = 215;

    public const int PAGE_ID_GEMLIST = 216;//宝石合成宝石列表
    public const int PAGE_ID_GEM_DETAIL_INFO = 217;//宝石详细伙伴信息
    public const int PAGE_ID_GEM_INFO = 218;//宝石详细信息（没用到）

    public const int PAGE_ID_SNATCH_FRAGMENT = 219;//夺宝碎片
    public const int PAGE_ID_MAIL = 220;//邮箱

    /// <summary>
    /// The value 221 is skipped between PAGE_ID_MAIL at 220 and this field at 222, and no field
    /// here claims it.
    /// </summary>
    public const int PAGE_ID_SNATCH = 222;//寻宝
    public const int PAGE_ID_GET_GEM = 223;//获得宝石页面

    public const int PAGE_ID_SEARCH_REWARD = 224;//寻宝奖励
    public const int PAGE_ID_CHANGE_GEM_LIST = 225;//宝石可换

    public const int PAGE_ID_TREASURE_VIEW = 226;//寻宝临近出现

    /// <summary>
    /// This field and the next use the prefix PAG_ID_, so they must be referenced with that exact
    /// spelling. They still share the one numeric space with the rest.
    /// </summary>
    public const int PAG_ID_CHANGE_CAPTAIN = 227;//修改队长

    public const int PAG_ID_EXCHANGE_CAPTAIN = 228;//兑换船员

    public const int PAGE_ID_SELECT_CONSUME = 229;//宝石强化选择消耗
    public const int PAGE_ID_EXCHANGE_GEM = 230;//宝石兑换界面
    public const int PAGE_ID_GEM_RESET = 231;//宝石重生界面
    public const int PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND = 232;//选择寻宝
    public const int PAGE_ID_TREASURE_PLAY_CHOOSE_DUNGEON = 233;//航海探险难度选择

    /// <summary>
    /// The value 235 follows an unassigned 234, and the next values, 239 and 240, leave 236 to 238
    /// unassigned.
    /// </summary>
    public const int PAGE_ID_BUY_ITEM = 235;//商店-购买消耗品

    public const int PAGE_ID_RESOURCE_DUNGEON_VICTORY = 239;//资源副本胜利
    public const int PAGE_ID_RESOURCE_DUNGEON = 240;

  
    //-----------------------------------缘分对决----------------------------------------------
    public const int PAGE_ID_MAGICCLASH = 2001;//缘分对决主界面

    /// <summary>
    /// Within this section the two main IDs use 2001 and 2002, while their victory, purchase and
    /// ranking IDs use values from 89758 upward. The value 89760 is not assigned, which leaves a
    /// hole between PAGE_ID_BUY_MAGICCLASH_TIMES and PAGE_ID_GOLDCLASH_VICTORY.
    /// </summary>
    public const int PAGE_ID_MAGICCLASH_VICTORY = 89758;//缘分对决胜利结算界面

    public const int PAGE_ID_GOLDCLASH = 2002;//黄金对决主界面

    public const int PAGE_ID_GOLDCLASH_VICTORY = 89761;//黄金对决胜利结算界面

    public const int PAGE_ID_BUY_MAGICCLASH_TIMES = 89759;//法师演武购买次数

    public const int PAGE_ID_BUY_GOLDCLASH_TIMES = 89762;//竞技场购买次数

    public const int PAGE_ID_GOLDCLASH_RANK = 89763;//黄金对决排行榜

    public const int PAGE_ID_MAGICCLASH_RANK = 89764;//缘分对决排行榜


    public const int PAGE_ID_TEAM_SKILL = 89765;//战斗阵容技能

    public const int PAGE_ID_BOOK = 89766;//伙伴图鉴

    public const int PAGE_ID_BOOK_INFO = 89767;//图鉴信息

    public const int PAGE_ID_WHOLE_FAMILY = 89768;//享乐全家

    public const int PAGE_ID_BOOK_BUFF_ACTIVE = 89769;//图鉴embattle详情 buff激活详情

    public const int PAGE_ID_WORLD_EXPLORE_QUICK_CHECK = 89770;

    public const int PAGE_ID_SELECTIVE_BOX_QUICK = 89771;

    /// <summary>
    /// At 90000 this is the largest value in the class. The next field drops back to 241 and
    /// continues the run that stopped at 240, so numeric order and text order part ways here.
    /// </summary>
    public const int PAGE_ID_ATTENTION = 90000;
    public const int PAGE_ID_RANK = 241;                    //好友-排行榜界面
    public const int PAGE_ID_RANK_FIGHT_DETAIL = 242;       //战队信息排行榜详细界面
    public const int PAGE_ID_RANK_GUILD_DETAIL = 243;       //公会信息排行榜详细界面
    public const int PAGE_ID_RANK_FELLOW_DETAIL = 244;      //伙伴信息排行榜详细界面

    public const int PAGE_ID_EXPLORE = 245;                 //探索主界面
    public const int PAGE_ID_EXPLORE_CARD = 246;            //探索   -   卡牌界面
    public const int PAGE_ID_EXPLORE_REPAIR = 247;          //探索   -   修理界面
    public const int PAGE_ID_EXPLORE_TEAM = 248;            //探索   -   队伍整备界面

    public const int PAGE_ID_FRIEND_LIST = 250;             // 好友-列表
    public const int PAGE_ID_FRIEND_SEARCH = 251;           // 好友-搜索
    public const int PAGE_ID_FRIEND_ENEMY_INFO = 252;       // 好友-敌人信息详情

	/// <summary>
	/// The value 254 is skipped between this field at 253 and PAGE_ID_SIGN_IN at 255.
	/// </summary>
	public const int PAGE_ID_SELECTIVE_BOX = 253;           // 限定宝箱
    public const int PAGE_ID_SIGN_IN = 255;                 //签到界面
    public const int PAGE_ID_SEVEN_DAYS_ACTIVITY = 256;     //到7日奖励界面
    public const int PAGE_ID_FIREST_PAY_ACTIVITY = 257;     //首充系统
    public const int PAGE_ID_ACTIVITY = 258;                //活动界面

    public const int PAGE_ID_RANDOM_BOX = 259;              //随机宝箱

    #region 大世界
    public const int PAGE_ID_WORLD_EXPLORE = 260;           //大世界
    public const int PAGE_ID_WORLD_EXPLORE_OPEN_CHEST = 261; //大世界开宝箱
    #endregion

    #region 勋章系统
    /// <summary>
    /// The badge IDs take 262 to 267 in one unbroken run. The read-only badge info ID,
    /// PAGE_ID_PUBLIC_BADGE_INFO, sits apart at 344.
    /// </summary>
    public const int PAGE_ID_BADGE_LIST = 262;          // 勋章- 列表界面
    public const int PAGE_ID_BADGE_COMBINE = 263;       // 勋章- 组合界面
    public const int PAGE_ID_BADGE_ENCHANT = 264;   // 勋章- 附魔界面
    public const int PAGE_ID_BADGE_DETAIL = 265;    // 勋章- 详情界面
    public const int PAGE_ID_BADGE_PIC = 266;   // 勋章- 图鉴界面
    public const int PAGE_ID_BADGE_INFO = 267;  // 勋章- 信息界面
    #endregion 

    #region 3周年活动界面
    /// <summary>
    /// The single-ID event regions here hold 268 and 269. From them up to 286, each value is taken
    /// in steps of one, with no gaps.
    /// </summary>
    public const int PAGE_ID_THIRD_WEEK_ACTIVITY = 268;
    #endregion

    public const int PAGE_ID_FOURTH_WEEK_ACTIVITY = 269;
    #region 模拟战斗界面
    public const int PAGE_ID_SIMPLE_BATTLE_END = 270;//模拟战斗结束界面
    #endregion

    #region 副官任命信息界面
    public const int PAGE_ID_ADJUTANT_APPOINTMENT_INFO = 271;//副官任命信息界面
    #endregion

    #region 训练师升级预览界面
    public const int PAGE_ID_TRAIN_MASTER_LEVEL_UP = 272;//训练师升级预览界面
    #endregion

    public const int PAGE_ID_STAR_MASTER_LEVEL_UP = 273;//学识升级预览界面

    #region 航海探险
    public const int PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD = 274;//选择战场
    public const int PAGE_ID_EXPEDITION_CHOOSE_SHIP = 275;//选择出击船只界面
    public const int PAGE_ID_EXPEDITION_END_SCENE = 276;//探险结束界面
    #endregion

    public const int PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY = 277;//选择跨服战难度
    public const int PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK = 278;//跨服战排行榜
    public const int PAGE_ID_CROSS_SERVICE_RESOURCE_BATTLEFIELD_REPORT = 279;//战场报告
    public const int PAGE_ID_CROSS_SERVICE_RESOURCE_SEA = 280;//海域
    public const int PAGE_ID_CROSS_SERVICE_RESOURCE_SHIP_INFO = 281;

    public const int PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK_REWARD = 282;//跨服战奖励界面
    public const int PAGE_ID_PUBLIC_ENEMY_PAGE = 283;//公用敌人界面
    public const int PAGE_ID_EQUIP_CHOOSE_CRYSTAL = 284;//装备结晶选择结晶界面
    public const int PAGE_ID_EQUIP_CRYSTAL_COMBINE = 285;//装备结晶界面
    public const int PAGE_ID_SELECT_CONSUME_EQUIP = 286;//装备强化选择消耗

    //聊天界面
    public const int PAGE_ID_PUBLIC_CHAT = 300;
    /// <summary>
    /// The chat section starts a new run at 300, which leaves 287 to 299 unassigned. The values 301
    /// to 311 then follow without gaps.
    /// </summary>
    public const int PAGE_ID_VIEW_PLAYER = 301;
    public const int PAGE_ID_VIEW_FELLOW = 302;

    public const int PAGE_ID_SEA_BATTLE = 303;//海战
    public const int PAGE_ID_SEA_BATTLE_VICTORY = 304;//海战胜利
    public const int PAGE_ID_SEA_BATTLE_FAILED = 305;//海战失败
    public const int PAGE_ID_SEA_BATTLE_ACTIVITY = 306;//海战活动主界面

    public const int PAGE_ID_SEA_BATTLE_START_COMBAT = 307;//海战战斗前界面

    public const int PAGE_ID_SEA_BATTLE_ACTIVITY_DETAIL = 308;
    public const int PAGE_ID_SEA_BATTLE_COMBAT = 309;//海战活动战斗

	public const int PAGE_ID_DIALOG_NEW = 310;//新版通用对话框
    public const int PAGE_ID_SEA_BATTLE_OPEN_CHEST = 311;//海战活动奖励界面

    /// <summary>
    /// After 311 the adventure IDs jump to 320 to 325, and the read-only public IDs then jump again
    /// to 341, leaving 312 to 319 and 326 to 340 unassigned.
    /// </summary>
    public const int PAGE_ID_THE_WORLD_OF_ADVENTURE = 320;//冒险世界主界面
    public const int PAGE_ID_ADVENTURE_DETAIL_PAGE = 321;//冒险世界详情界面
    public const int PAGE_ID_ADVENTURE_POP_GET = 322;//冒险世界掉落窗口界面
    public const int PAGE_ID_ADVENTURE_VICTORY = 323;//冒险世界胜利界面
    public const int PAGE_ID_ADVENTURE_RANK = 324;//冒险世界排行榜
    public const int PAGE_ID_ADVENTURE_SWEEPSTART = 325;//冒险世界扫荡界面

    public const int PAGE_ID_PUBLIC_EQUIP_INFO = 341;       //玩家装备信息界面  （只读）
    public const int PAGE_ID_PUBLIC_GEM_INFO = 342;
    public const int PAGE_ID_PUBLIC_SHIP_INFO = 343;

    public const int PAGE_ID_PUBLIC_BADGE_INFO = 344;       //玩家- 勋章信息界面  （只读）

    #region 万能的抽卡界面
    /// <summary>
    /// Two pairs in this region carry matching comments: 355 with 361, and 356 with 360. The values
    /// differ, so each pair is two distinct page IDs chosen only by field name.
    /// </summary>
    public const int PAGE_ID_EQUIP_LOTTERY_S_FELLOW_REWARD = 355;   //装备抽卡特殊伙伴奖励
    public const int PAGE_ID_EQUIP_LOTTERY_BAR_VIEW = 356;          //万能抽卡通用超上限界面
    public const int PAGE_ID_ACTIVITY_LOTTERY_SCORE_RANK = 357;     //装备抽卡积分排行榜
    public const int PAGE_ID_ACTIVITY_LOTTERY_S_FELLOW_REWARD = 358;  //活动抽卡传说之魂奖励
    public const int PAGE_ID_ACTIVITY_LOTTERY_BAR_VIEW = 359;        //活动抽卡万能超上限
    public const int PAGE_ID_LOTTERY_BAR_VIEW = 360;          //万能抽卡通用超上限界面
    public const int PAGE_ID_LOTTERY_S_FELLOW_REWARD = 361;   //装备抽卡特殊伙伴奖励
    #endregion
    public const int PAGE_ID_TREASURE_SHIP_GAME = 362;//船长挖宝游戏界面

	public const int PID_EQUIP_INFO_NEW = 363;//新装备信息界面
	public const int PID_ADVENTURE_SHOP = 364;//冒险商店

    #region 吃面界面
    public const int PAGE_ID_PARTY_DAY = 365;//吃面界面
    #endregion

    public const int PAGE_ID_MASTER_LEVEL_UP = 366;//主角升级界面

	#region 照相抽卡
	public const int PAGE_ID_PHOTO_DRAWCARD = 367;     //照相抽卡界面
	public const int PAGE_ID_PHOTO_REWARDS = 368;      //照相抽卡获得物品界面
	public const int PAGE_ID_PHOTO_SHARE = 369;        //照相抽卡分享界面
	public const int PAGE_ID_PHOTO_DRAWCARD_HELP = 370;      //照相抽卡帮助界面
	#endregion

    #region 航海王界面
    public const int PAGE_ID_SAILING_RANK = 380;//派系排行榜
    public const int PAGE_ID_SAILING_BATTLE_END = 381;//战斗胜利界面
    public const int PAGE_ID_SAILING_RANK_REWARD_RULE = 382;//派系报酬规则界面
    public const int PAGE_ID_SAILING_ENERMY = 383;//派系敌人界面
    public const int PAGE_ID_ADVENTURE_BOSS_RANK_REWARD = 384;//冒险世界boss战奖励预览界面
    public const int PAGE_ID_XIAO_WO = 385;//其他玩家小窝界面
    public const int PAGE_ID_USER_SUMMARY = 386;//个人详细信息界面  新版

    public const int PAGE_ID_RELIC_FIGHT = 387;//遗迹战斗界面
    public const int PAGE_ID_RELIC_FIGHT_RESULT = 388;//遗迹战斗结果界面
    public const int PAGE_ID_RELIC_KILL_HONOR_RANK = 389;//击杀荣誉排行榜
    /// <summary>
    /// The values 390 and 391 are skipped between PAGE_ID_RELIC_KILL_HONOR_RANK at 389 and this
    /// field at 392.
    /// </summary>
    public const int PAGE_ID_RELIC_START = 392;//遗迹 活动 规则 规则面板
    public const int PAGE_ID_RELIC_INFORMATION = 393;//遗迹 信息界面
    public const int PAGE_ID_RELIC_REWARD = 394;//遗迹 奖励界面
    public const int PAGE_ID_RELIC_BATTLEREPORT = 395;//遗迹  战报界面
    #endregion
    #region 战项界面

    /// <summary>
    /// The values 511 and 626 stand alone, far from the other runs, with no neighbouring values
    /// assigned.
    /// </summary>
    public const int PAGE_ID_ARENA_MAIN = 511;//战项主界面
    #endregion 

    public const int PAGE_ID_ARENA_START = 626;//开始战斗界面

    /// <summary>
    /// 任务追踪
    /// </summary>
    public const int PAGE_ID_MISSION_NOTICE = 773;
	#region GM界面
	/// <summary>
	/// The value 998 sits just below the test region's 999 and 1000. PAGE_ID_HORN at 1000 is placed
	/// inside that test region along with PAGE_ID_TEST.
	/// </summary>
	public const int PAGE_ID_GM = 998;
    #endregion
    #region 测试界面
    public const int PAGE_ID_TEST = 999;
    /// <summary>
    /// 叭叭界面
    /// </summary>
    public const int PAGE_ID_HORN = 1000;
    #endregion
    /// <summary>
    /// 随机卡牌之神奖励界面
    /// </summary>
    public const int PAGE_ID_DalmCardPopupGetPage = 1001;

    public const int PAGE_ID_DALMCARDROLE = 1002;//伙伴信息界面

}
