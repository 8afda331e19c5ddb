/// <summary>
/// Page ids read under this name (UIBasePage.cs, UITeamChoosePage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageType
{
    public const int EquipQPage = 120478;
}
