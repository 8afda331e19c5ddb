/// <summary>
/// Page ids read under this name (UIBookPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageIds
{
    public const int UIGETFELLOWPAGE = 120429;
}
