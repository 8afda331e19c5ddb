/// <summary>
/// Event ids for equipment switches, hero pieces and ship trade; most come from GameEventIDs and
/// two are fixed numbers.
/// </summary>
public class EventDefine
{
    public const int OnDataChanged_EquipChanged = GameEventIDs.EID_FTEAM_EQUIPMENTSWITCH;
    public const int INSTANCE_HERO_PIECE_GET_FINISH = 7310148;
    /// <summary>
    /// Shares EID_UI_REFRESH, so any UI refresh also reaches listeners of this name.
    /// </summary>
    public const int ShipTrade_Win_Ref_Sell_Price = GameEventIDs.EID_UI_REFRESH;
    public const int ShipTrade_Win_Ref_Goods_No_Best = GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_GOODS;
    public const int Global_Open_SceneMenu_Trade = GameEventIDs.EID_SHIP_OPEN_SEA;
    public const int Global_Close_Main_No_Close_Other = GameEventIDs.EID_UI_SHIP_TRADE_CLOSE;
    public const int ShipTrade_Win_TopView = 7310153;
}
