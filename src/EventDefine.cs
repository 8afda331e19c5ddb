public class EventDefine
{
    public const int OnDataChanged_EquipChanged = 7310182;
    public const int INSTANCE_HERO_PIECE_GET_FINISH = 7310183;
    public const int ShipTrade_Win_Ref_Sell_Price = 7310184;
    public const int ShipTrade_Win_Ref_Bottom = 7310185;
    public const int ShipTrade_Win_Ref_Mid = 7310186;
    public const int ShipTrade_Win_Ref_Buy_Or_Sell = 7310187;
    public const int ShipTrade_Win_Ref_Goods_No_Best = 7310188;
    public const int Global_Open_SceneMenu_Trade = 7310189;
    public const int Global_Close_Main_No_Close_Other = 7310190;
    public const int ShipTrade_Win_TopView = 7310191;
}
