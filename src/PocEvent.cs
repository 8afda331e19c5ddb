/// <summary>
/// Ids read under this name (BattleFlyWord.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class PocEvent
{
    public const int RECLAIM_FLYWORD = 120229;
}
