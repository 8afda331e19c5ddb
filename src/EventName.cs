public class EventName
{
    public const int GemChange = 7310368;
    public const int TreasureListShow = 7310369;
    public const int LotteryStatusBack = 7310370;
    public const int OnMoneyChanged = 7310371;
    public const int GetOfferRewardItemID = 7310372;
    public const int OnFellowList = 7310373;
    public const int EquipFavourableRewardGet = 7310374;
    public const int OnItemUse = 7310375;
    public const int EquipPubRankFill = 7310376;
    public const int EquipLotteryBack = 7310377;
    public const int EquipUpgradeMaterialRefresh = 7310378;
    public const int SetMoreHelp = 7310379;
    public const int OnFinishReward = 7310380;
    public const int RefreshActivities2 = 7310381;
    public const int Event_Fresh_Personal_Task = 7310382;
    public const int Event_Fresh_Guild_Task = 7310383;
    public const int Event_Fresh_Guild_Dungeon_Task = 7310384;
    public const int ReGetInfo = 7310385;
    public const int ChangeMainTaskPanelState = 7310386;
}
