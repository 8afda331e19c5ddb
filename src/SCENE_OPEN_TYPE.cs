/// <summary>
/// Values read under this name (FunctionOpenData.cs), numbered in declaration order.
/// </summary>
public enum SCENE_OPEN_TYPE
{
    EXP_DUNGEON = 0,
    COIN_DUNGEON = 1,
    ELITE_NOMAL = 2,
    WORLD_MAP = 3,
    ARENA = 4,
    DUNGEON_PVE_QUOTE = 5,
    TREASURE_SHIP = 6,
    SEA_WAR = 7,
    SEA_WAR_PVP = 8,
    CHALLENGE = 9,
    EXPEDITION = 10,
    CROSS_RESOURCE_EXP_DUNGEON = 11,
    CLASH_TYPE_GOLD = 12,
    CLASH_TYPE_MAGIC = 13,
}
