/// <summary>
/// Page ids read under this name (UIBasePage.cs, UIDailyActivityPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class PAGE_ID
{
    public const int PAGE_ID_NETWORK_WEARNING = UIPageIDs.PAGE_ID_DIALOG_OK;  // the network prompts: MessageMostTopDialog with one button
    public const int PAGE_ID_HALL = 120189;
    public const int UI_SHIP_TRADE_HARVEST = 120202;
    public const int UI_SHIP_TRADE_QUESTION = 120203;
}
