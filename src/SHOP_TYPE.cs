/// <summary>
/// Values read under this name (FunctionOpenData.cs), numbered in declaration order.
/// </summary>
public enum SHOP_TYPE
{
    SHOP_TYPE_COIN = 0,
    SHOP_TYPE_GEM = 1,
    SHOP_TYPE_GUILD = 2,
}
