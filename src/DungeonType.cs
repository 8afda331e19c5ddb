/// <summary>
/// Dungeon (scene) types as DungeonItem.Type holds them. BattleProxy's members are SceneData's scene types;
/// RouteFind and Pvp, which no scene type that SceneData names fixes, stand past its last (22).
/// </summary>
public class DungeonType
{
    public const int Challenge = SceneData.SCENE_TYPE_CHALLENGE;
    public const int Arena = SceneData.SCENE_TYPE_ARENA;
    public const int RouteFind = 23;
    public const int Pvp = 24;
    public const int Elite = SceneData.SCENE_TYPE_ELITE;
    public const int MoneyTemple = SceneData.SCENE_TYPE_RESOURCE_GOLD;
    public const int TreasureSearch = SceneData.SCENE_TYPE_TREASURE;
    public const int Normal = SceneData.SCENE_TYPE_COMMON;
    public const int RiceBall = 8;
    public const int CURNORMAL = 9;
}
