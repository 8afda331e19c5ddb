/// <summary>
/// Values read under this name (UIShipTradePage.cs), numbered in declaration order.
/// </summary>
public class TRADE_CALL_BACK_TYPE
{
    public const int SAIL = 0;
}
