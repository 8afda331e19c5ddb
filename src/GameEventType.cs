/// <summary>
/// Ids read under this name (BattleStartEndMgr.cs, UICrossServiceResourceShipInfoPage.cs, UIRandomBoxPage.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GameEventType
{
    public const int GetToConnect = GameEventIDs.EID_CONNECTION_EVENT;
    public const int DUNGEON_AUTH_OK = (int)enumCrossServiceResourceEvent.EVENT_ENTER_BATTLE_RESPONSE;
    public const int UI_SetRandomBoxPageOpenState = 120147;
}
