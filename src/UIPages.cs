/// <summary>
/// Page ids read under this name (UIBuyDicePage.cs, UIBuyDungeonTimesPage.cs, UIBuyEnegyPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPages
{
    public const int BuyEnegyPage = 120460;
}
