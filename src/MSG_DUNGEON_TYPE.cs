/// <summary>
/// Values read under this name (UIResourceDungeonPage.cs), numbered in declaration order.
/// </summary>
public enum MSG_DUNGEON_TYPE
{
    MSG_DUNGEON_SYSTEM_TYPE_COIN_ADV = 0,
    MSG_DUNGEON_SYSTEM_TYPE_EXP_ADV = 1,
}
