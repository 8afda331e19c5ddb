/// <summary>
/// Its one member carries the UIPageIDs relic kill-honor rank page id.
/// </summary>
public enum ePageID
{
    UIRelicRankPop = UIPageIDs.PAGE_ID_RELIC_KILL_HONOR_RANK
}
