/// <summary>
/// Values read under this name (UIResourceDungeonPage.cs). The gold dungeon's is its scene, 30002, as UIItemPathFindPage
/// keys the gold resource scene; the others are numbered in declaration order.
/// </summary>
public enum MSG_DUNGEON_TYPE
{
    MSG_DUNGEON_SYSTEM_TYPE_COIN_ADV = 30002,
    MSG_DUNGEON_SYSTEM_TYPE_EXP_ADV = 1,
}
