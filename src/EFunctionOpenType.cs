/// <summary>
/// Function-open kinds: most copy FunctionID constants, while EFOT_ACTIVENESS, EFOT_RANK and
/// EFOT_WORLD_BOSS are fixed at 7, 9 and 12, so only the copied members follow changes to
/// FunctionID.
/// </summary>
public enum EFunctionOpenType
{
    EFOT_GOLD_LEASE = FunctionID.ExpResourceDungeon,
    EFOT_RESOURCE = FunctionID.CoinResourceDungeon,
    EFOT_ARENA = FunctionID.Arena,
    EFOT_GLOBAL_ARENA = FunctionID.CrossServiceArena,
    EFOT_MALL = FunctionID.Shop,
    EFOT_GUILD = FunctionID.Guild,
    EFOT_GEM = FunctionID.Gem,
    EFOT_ACTIVENESS = 7,
    EFOT_TRADESHIP = FunctionID.ShipPlay,
    EFOT_RANK = 9,
    EFOT_WORLDEXPLORE = FunctionID.WorldExplore,
    EFOT_SEABATTLE = FunctionID.SeaBattleActivity,
    EFOT_WORLD_BOSS = 12
}
