/// <summary>
/// Ids read under this name (FighterManager.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class PvpEventType
{
    public const int SceneBuffCast = 120247;
}
