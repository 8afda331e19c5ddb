/// <summary>
/// Values read under this name (UINewShopPage.cs), numbered in declaration order.
/// </summary>
public enum PAY_FROM_TYPE
{
    COMMON_PAY_ID = 0,
}
