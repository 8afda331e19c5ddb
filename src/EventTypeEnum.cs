public class EventTypeEnum
{
    public enum OnRefreshGuildTrainingAcceleration
    {
        ToInt = 7310398
    }
    public const int InventoryRefresh = 7310399;
    public const int FellowGet = 7310400;
    public const int MsgEquipGet = 7310401;
    public const int MsgEquipGetClose = 7310402;
    public const int ResetSuccess = 7310403;
    public const int GetMonthCardInfo = 7310404;
}
