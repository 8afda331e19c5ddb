/// <summary>
/// Ids read under this name (CrossServiceResourceData.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class ResourceEvents
{
    public const int EVENT_ON_SAILING_FAIL_RESPONSE = 120249;
}
