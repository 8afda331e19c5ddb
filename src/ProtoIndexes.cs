/// <summary>
/// Ids read under this name (DungeonItem.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class ProtoIndexes
{
    public const int S_INNER_NETWORK_ERROR_NOTIFY = 120244;
    public const int REQ_START_SCENE = 120245;
    public const int REQ_END_SCENE = 120246;
}
