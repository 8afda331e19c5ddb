/// <summary>
/// Page ids read under this name (LocalPlayerInfoData.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class PageType
{
    public const int PAGE_TYPE_BATTLE = 120228;
}
