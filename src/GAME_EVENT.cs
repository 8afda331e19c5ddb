/// <summary>
/// Ids read under this name (ExpResourceSceneData.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GAME_EVENT
{
    public const int EXP_RESOURCE_REST_COUNT = 120020;
    public const int EXP_RESOURCE_ENTER_BATTLE = 120022;
    public const int EXP_RESOURCE_END_DUNGEON = 120023;
    public const int EXP_RESOURCE_SWEEP = 120024;
}
