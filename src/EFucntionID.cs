/// <summary>
/// Function ids mostly copied from FunctionID constants, with EFT_GEM_INLAY, EFT_FRONT_LINE and
/// EFT_TACTICS fixed at 2, 10 and 11. Casting a FunctionID number to this enum yields a named
/// member only when some member shares that value.
/// </summary>
public enum EFucntionID
{
    EFT_GOLD_MINE = FunctionID.ExpResourceDungeon,
    EFT_STAMINA_RESOURCE = FunctionID.CoinResourceDungeon,
    EFT_GEM_INLAY = 2,
    EFT_SHOP_CLOTH = FunctionID.Shop,
    EFT_GUILD = FunctionID.Guild,
    EFT_GEM = FunctionID.Gem,
    EFT_MULTIPLY_RESOURCE = FunctionID.TheWorldOfAdventure,
    EFT_FREE_TRADE = FunctionID.ShipPlay,
    EFT_EXP_RESOURCE = FunctionID.WorldExplore,
    EFT_SEABATTLE = FunctionID.SeaBattleActivity,
    EFT_FRONT_LINE = 10,
    EFT_TACTICS = 11
}
