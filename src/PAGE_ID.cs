/// <summary>
/// Page ids read under this name (UIBasePage.cs, UIDailyActivityPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class PAGE_ID
{
    public const int PAGE_ID_NETWORK_WEARNING = 120187;
    public const int PAGE_ID_TIPS = 120188;
    public const int PAGE_ID_HALL = 120189;
    public const int UI_SHIP_ACTIVITY = 120190;
    public const int UI_SEA_BATTLE_ENTER = 120191;
    public const int UI_EXPEDITION_PLAY = 120192;
    public const int UI_CROSS_SERVICE_RESOURCE = 120193;
    public const int UI_DAILY_BATTLEPREPARE = 120194;
    public const int UI_CHALLENGE_BATTLEPREPARE = 120195;
    public const int UI_TREASURE_PLAY = 120196;
    public const int UI_GOLD_RESOURCE_SCENE = 120197;
    public const int UI_EXP_RESOURCE_SCENE = 120198;
    public const int UI_MAGIC_CLASH_SCENE = 120199;
    public const int UI_CHALLENGE_SCENE = 120200;
    public const int UI_SHIP_TRADE = 120201;
    public const int UI_SHIP_TRADE_HARVEST = 120202;
    public const int UI_SHIP_TRADE_QUESTION = 120203;
    public const int UI_ARENA = 120204;
    public const int UI_WORLD_ADVENTURE = 120205;
}
