/// <summary>
/// Values read under this name (TreasurePlayIslandUIPage.cs, UIAdventureShopPage.cs, UIItemPathFindPage.cs), numbered in declaration order.
/// </summary>
public enum ShopType
{
    LIMITED = 0,
    SHOP_ADVENTURE = 1,
    Normal = 2,
    Shengwang = 3,
    Guild = 4,
    SkillResearch = 5,
    ExploreShop = 6,
    SeaBattle = 7,
    Cave = 8,
    Experience = 9,
    Gold = 10,
    GoldClash = 11,
    MagicClash = 12,
    DarkCrystal = 13,
}
