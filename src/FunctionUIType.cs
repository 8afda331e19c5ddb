/// <summary>
/// Page ids read under this name (UICrossServiceResourceSeaPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class FunctionUIType
{
    public const int RESOURCE_TEAM_PAGE = 120016;
    public const int RESOURCE_SKIP_BATTLE = 120019;
}
