/// <summary>
/// Page ids read under this name (BadgeUIPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageName
{
    public const int BadgeLevelUp = 120448;
}
