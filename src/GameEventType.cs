/// <summary>
/// Ids read under this name (BattleStartEndMgr.cs, UIBuyGoldPage.cs, UIBuyStaminaPage.cs, UICrossServiceResourceShipInfoPage.cs ...). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GameEventType
{
    public const int GetToConnect = 120139;
    public const int VIP_BUY_GOLD = 120140;
    public const int ITEM_BUY_DRAW_CARD_TICKET = 120141;
    public const int VIP_BUY_STAMINA = 120143;
    public const int DUNGEON_AUTH_OK = 120144;
    public const int AfterPlayerFundsChanged = 120146;
    public const int UI_SetRandomBoxPageOpenState = 120147;
}
