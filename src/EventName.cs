/// <summary>
/// Event ids by name for gems, treasure, lottery, rewards, equipment and guild tasks; GemChange
/// comes from CoreEvent, others alias GameEventIDs or are fixed numbers.
/// </summary>
public class EventName
{
    public const int GemChange = CoreEvent.EventEnum.EET_OnSwitchActorGem;
    public const int TreasureListShow = 7310285;
    public const int LotteryStatusBack = 7310286;
    public const int OnMoneyChanged = 7310287;
    public const int GetOfferRewardItemID = GameEventIDs.EID_SHOW_BOX_EFFECT;
    public const int OnFellowList = GameEventIDs.EID_FELLOW_LIST_INFO;
    public const int EquipFavourableRewardGet = 7310290;
    /// <summary>
    /// Shares EID_GETREWARD_CLOSE, so listeners here also receive every reward-close event.
    /// </summary>
    public const int OnItemUse = GameEventIDs.EID_GETREWARD_CLOSE;
    public const int EquipPubRankFill = 7310292;
    public const int EquipLotteryBack = 7310293;
    public const int EquipUpgradeMaterialRefresh = 7310294;
    public const int SetMoreHelp = 7310295;
    public const int OnFinishReward = 7310296;
    public const int RefreshActivities2 = 7310297;
    public const int ReGetInfo = GameEventIDs.EID_GUILD_GUILD_TASK_REGET;
    public const int ChangeMainTaskPanelState = 7310299;
}
