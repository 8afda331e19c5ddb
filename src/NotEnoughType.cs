/// <summary>
/// Implicit values from 0; append only, since the numbers may be passed to Lua.
/// </summary>
public enum NotEnoughType {
    HONOUR_NOT_ENOUGH,  //战功不足
    CONTRIBUTION_NOT_ENOUGH,//联盟贡献不足
    PRESTIGE_NOT_ENOUGH,    //声望不足
    WAKE_DUST_NOT_ENOUGH,    //觉醒之尘不足
    CHALLENGE_COUNT_NOT_ENOUGH,  //挑战次数不足
    HERO_LEVEL_NOT_ENOUGH,//等级不足(英雄）
    TEAM_LEVEL_NOT_ENOUGH,   //等级不足
    REFINE_COUNT_NOT_ENOUGH,     //精炼次数不足
    ENTER_COUNT_NOT_ENOUGH,      //进入次数不足
    DRAW_CARD_NOT_ENOUGH,        //抽卡物资不足
    DIAMOND_NOT_ENOUGH, //钻石不足
    GOLD_NOT_ENOUGH,//金币不足
    TIME_STONE_NOT_ENOUGH,//时之石不足
    TREASURE_NOT_ENOUGH,//宝物不足
    MATERIAL_NOT_ENOUGH,//材料不足
    ADVENTURE_MAP_NOT_ENOUGH,//历练图不足
    ENERGY_NOT_ENOUGH,//精力不足
    HERO_COIN_NOT_ENOUGH,//英雄币不足
}
