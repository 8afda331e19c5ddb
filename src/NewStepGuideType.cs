/// <summary>
/// Values read under this name (UIAdventureShopPage.cs), numbered in declaration order.
/// </summary>
public enum NewStepGuideType
{
    CALL_ADVENTURE_SHOP_PAGE = 0,
}
