/// <summary>
/// Page ids read under this name (UIShipTradeShipListPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPAGE_DEFINE
{
    public const int UIPAGE_SHIP_SHIPTRADE_SHIPLISTPAGE = 120327;
}
