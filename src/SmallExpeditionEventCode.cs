/// <summary>
/// Ids read under this name (UICrossServiceResourceBattlefieldReportPage.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class SmallExpeditionEventCode
{
    public const int SMALL_EXPEDITION_EVENT_ENTER_BATTLE = 120252;
}
