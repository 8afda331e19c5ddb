/// <summary>
/// Values read under this name (TreasurePlayIslandUIPage.cs, UIAdventureShopPage.cs, UIItemPathFindPage.cs).
/// The shops are ShopData's shop types (Shengwang the arena shop, the argument PathInfo pairs with the arena
/// function); the others are the function ids UIItemPathFindPage checks and opens an item path's function by,
/// each the FunctionID whose data its branch reads. LIMITED and DarkCrystal stay: nothing fixes them.
/// </summary>
public enum ShopType
{
    LIMITED = 0,
    SHOP_ADVENTURE = ShopData.TypeAdventure,
    Normal = ShopData.TypeWholesale,
    Shengwang = ShopData.TypeArena,
    Guild = ShopData.TypeGuild,
    SkillResearch = FunctionID.ShipPlay,
    ExploreShop = FunctionID.WorldExplore,
    SeaBattle = FunctionID.SeaBattleActivity,
    Cave = FunctionID.Challenge,
    Experience = FunctionID.ExpResourceDungeon,
    Gold = FunctionID.CoinResourceDungeon,
    GoldClash = FunctionID.GOLDCLASH,
    MagicClash = FunctionID.MAGICCLASH,
    DarkCrystal = 13,
}
