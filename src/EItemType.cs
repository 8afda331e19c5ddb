public enum EItemType
{
    NOT_SPECIFIED = 0,     //no table row (VirtualItem.GetItemType)
    BASE = 1,              //基础物品
    CONSUMABLE = 2,        //消耗品
    GEM = 3,               //宝石
    SCROLL_FRAGMENT=4,       //航海图碎片
    FELLOW=5,                 //伙伴武将
    SOUL = 6,              //航海图鉴
    EQUIP = 7,             //装备
    EQUIP_UP_MATERAIL = 8, //装备升级材料 
    CHEST = 9,                //可获得道具的宝箱
    STAMINA_ITEM = 10,        //刷体药（略）
    ENEGY_ITEM = 11,          //刷精药（略）
    GEM_UP_MATERAIL=13,          //宝石强化材料
    GOLD_ITEM = 14,              //游戏内货币
    EQUIP_CONBINE_SCROLL = 15,   //装备合成图纸
    GEM_QUALITY_UP_MATERIAL = 16,//宝石品阶提升材料
    GEM_FRAGMENT = 17,            //宝石碎片
    EXP_ITEM = 18,          //卡牌升级材料
    SHIP_PARTS = 19,        //碎片转换的船零件

    /// <summary>
    /// Several values here match EInventoryType (SHIP_UP_FRAGMENT 21, LEVEL_BOX 30); keep the two
    /// enums aligned if either changes.
    /// </summary>
    SHIP = 20,              //战船
    SHIP_UP_FRAGMENT = 21,  //战船碎片1

    //废弃
    PORTRAIT_ITEM = 22,          //头像道具

    //废弃
    RESERVE8 = 23,
    //废弃
    RESERVE9 = 24,
    //废弃
    RESERVE10 = 25,
    //废弃
    RESERVE11 = 26,
    //废弃
    RESERVE12 = 27,

    BADGE_ITEM = 28,             //航海徽章
    BADGE_ENCHANT_ITEM = 29,     //航海徽章升级材料

    LEVEL_BOX = 30, //可获得道具的箱子（通关获得）
	BOX=31,         //宝箱

    FESTIVAL_SCORE = 32, //节日积分
    CRYSTAL = 33, //水晶
    FESTIVAL_EXP = 34, //
    SELECTIVE_BOX = 35, //SelectiveBox

    GROW_BOX = 36,  //武将成长值宝箱

    //废弃
    RESERVE22 = 37,
    //废弃
    RESERVE23 = 38,
    //废弃
    RESERVE24 = 39,
    //废弃
    RESERVE25 = 40,
    //废弃
    RESERVE26 = 41,
    //废弃
    RESERVE27 = 42,
    //废弃
    RESERVE28 = 43,
    //废弃
    RESERVE29 = 44,
    //废弃
    RESERVE30 = 45,
    //废弃
    RESERVE31 = 46,
    //废弃
    RESERVE32 = 47,
    //废弃
    RESERVE33 = 48,
    //废弃
    RESERVE34 = 49,
    //废弃
    RESERVE35 = 50,
	
	/// <summary>
	/// Duplicates the value 42 of RESERVE27, so the two names compare equal and converting 42 back
	/// to a name is ambiguous.
	/// </summary>
	CHARGE_TICKET = 42, //充值券
}
