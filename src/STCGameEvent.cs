/// <summary>
/// Ids read under this name (UIGoldClashDungeonPage.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class STCGameEvent
{
    public const int PlayerMoneyInfoChanged = 120255;
}
