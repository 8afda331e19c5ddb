/// <summary>
/// Shop types as UINewShopPage reads them: ShopData's own shop types (the VIP refresh allowance each
/// shop takes pairs them, ShopData.GetFreeFreshCnt with the page's FillShopInfo). The normal family's
/// sub-tabs are the gold and diamond shops and the guild family's the achievement and guild fight
/// shops, the ones ShopData keeps off the top tab strip.
/// </summary>
public enum EShopType
{
    CROSS_SERVICE_ARENA_HIGH_COIN = ShopData.TypeDiamond,
    CROSS_SERVICE_ARENA_LOW_COIN = ShopData.TypeGold,
    GUILD_BATTLE = ShopData.TypeGuildAchievement,
    GUILD_WAR = ShopData.TypeGuildFight,
    ADVENTURE = ShopData.TypeAdventure,
    GUILD = ShopData.TypeGuild,
    NORMAL = ShopData.TypeWholesale,
    PVP_TREASURE = ShopData.TypeTreasure,
    GLOBAL_SNATCH = ShopData.TypeCrossServiceArena,
    HERO = ShopData.TypeFellow,
    ARENA = ShopData.TypeArena,
    GLOBAL_ARENA = ShopData.TypeExpedition,
    EST_NORMAL = NORMAL
}
