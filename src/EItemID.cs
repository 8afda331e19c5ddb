public enum EItemID
{
    GOLD = 1,                        //金币
    DIAMOND = 2,               //钻石
	STAMINA = 3,               //体力
    ENEGY = 4,                    //精力
    HONOR = 5,                  //战功
    PRESTIGE = 6,                //声望 
    LEAGUE_EXP = 7,               // 联盟经验     
    DRAWCARDSUPPLY = 8,          //碎片抽卡的物资
    MEDAL_OF_HONOUR=9,       //荣誉勋章
    TREASURE = 11,

    /// <summary>
    /// Min/Max pairs mark inclusive id ranges; 12 to 24 covers thirteen quality potion ids.
    /// </summary>
    QualityPotionIdMin = 12, //品阶石最小ID，12-24
    QualityPotionIdMax = 24, //品阶石最大ID，12-24
    SEA_HEART = 25,            //海心
    WAKE_DUST=26,             //觉醒之尘
    SkillPotionIdMin = 27,    //技能材料1
    SkillPotionIdMax = 28,    //技能材料1
    SHIPFAME=29,  //战船声望
    SHIP_TRADE_GOLD = 35, //战船交易货币
    DRAWCARDREPLACECOIN=38,//战船抽卡替代货币
    MYSTERYPUBREPLACECOIN=39, //酒馆替代货币
    VIP_EXP = 40, //VIP EXP
    ShipMaterial = 41, 
    ShipMaterial1 = 42,
    ShipMaterial2 = 43,
    ShipActivityLegendaryScroll = 44, //传说活动战船图纸
    ShopRefreshItem = 45,
    TaskScore = 50,
    AdventureMap = 51,
    Dice = 52,
    GemLowCoin = 53, //宝石（历练）抽奖货币（币1）
    GemHighCoin = 54, //宝石（历练）抽奖货币（币2）
    HeroCoin = 55, //英雄币（联盟兑换商店）
    GuildFight = 56,            //联盟货币（联盟战联盟贡献值）
    CrossServiceArenaLowCoin = 57,  //跨服竞技场低级货币（跨服币一）
    CrossServiceArenaHighCoin = 58, //跨服竞技场高级货币(跨服币二）
    ExpeditionLowCoin = 59,    //远征抽奖货币1
    ExpeditionHighCoin = 60,   //远征抽奖货币2
    ExpeditionScore = 61,      //远征分数（远征商店用）
	BlackMarketCoin = 70,      //黑市货币

    GemWakePotion = 121, //宝石觉醒材料
    GemUpPotion = 120, //宝石强化材料
    //以下材料是出售后被剔除的材料
    ExpPotionIdMin = 200, //经验药水最小ID，200/201
    ExpPotionIdMiddle = 202, //经验药水最小ID，200/201
    ExpPotionIdMax = 203, //经验药水最大ID，202
    StaminaPotion = 248, //体力药水
    EnergyPotion = 253, //精力药水

    BreakthroughMaterial = 301, //突破材料 301
    /// <summary>
    /// The crystal range is inclusive, 302 to 333; reel ids start right after at 334.
    /// </summary>
    CrystalMinID = 302, //确定至330
    CrystalMaxID = 333, //水晶最大
    CrystalReel1 = 334, //卷轴1
    CrystalReel2 = 335, //卷轴2
    CrystalReel3 = 336, //卷轴3
    CrossServiceResouceScore = 337,

    Festival_LEAGUE_EXP = 400,   // 活动_联盟经验(和制作)  

    EquipStrengthPointId = 801,//装备强化属性石
    /// <summary>
    /// Refine potions use the inclusive range 802 to 804.
    /// </summary>
    EquipRefinePotionIdMin = 802,//装备发光石最小ID，802，803，804未定
    EquipRefinePotionIdMid = 803,//装备发光石中ID，802，803，804未定
    EquipRefinePotionIdMax = 804,//装备发光石最大ID，802，803，804未定

    /// <summary>
    /// Box ids lie outside the small item-id ranges above, so range checks on those ids never catch
    /// them.
    /// </summary>
    BaoXiang=520004,//宝箱
    EquipmentBox1 = 530005, //装备宝箱1
    EquipmentBox2 = 530006, //装备宝箱2
    EquipmentBox3 = 530007, //装备宝箱3

    CrystalBox1 = 80001, //水晶宝箱1
    CrystalBox2 = 80002, //水晶宝箱2
    CrystalBox3 = 80003, //水晶宝箱3

    FellowBox = 10012,       //挑战胜利后英雄宝箱
    RebirthStone = 3000,     //重生石

    CrossRankBox = 540021, //跨服排名达标箱 
    YuanhangRankBox=540002, //远航排名达标宝箱
}
