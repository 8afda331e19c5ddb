/// <summary>
/// How a shop refresh is paid: USED_FREE is zero, USED_COINS is one.
/// </summary>
public enum EnumShopRefreshType
{
    USED_FREE = 0,
    USED_COINS = 1
}
