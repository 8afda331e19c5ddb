/// <summary>
/// Values read under this name (ShopData.cs), numbered in declaration order.
/// </summary>
public enum TimeNotifyType
{
    Refresh = 0,
}
