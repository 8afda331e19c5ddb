/// <summary>
/// Page ids read under this name (UITreasureShipGame.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class GameUIPage
{
    public const int ePage_Shop = 120158;
}
