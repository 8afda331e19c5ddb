/// <summary>
/// Ids read under this name (UIGuildHonorHallPage.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class NotifyTypes
{
    public const int GuildTab_Refresh_RedPoint = 120185;
}
