/// <summary>
/// Values read under this name (UIResourceDungeonPage.cs): the scene ids of the gold and exp resource dungeons, as
/// UIItemPathFindPage finds them (30002 gold, 30001 exp).
/// </summary>
public enum MSG_DUNGEON_TYPE
{
    MSG_DUNGEON_SYSTEM_TYPE_COIN_ADV = 30002,
    MSG_DUNGEON_SYSTEM_TYPE_EXP_ADV = 30001,
}
