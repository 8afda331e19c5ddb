/// <summary>
/// Values read under this name (TradeShipItemEvent.cs), numbered in declaration order.
/// </summary>
public class ServerEvent
{
    public const int SHIP_TRADING_STATE = 0;
    public const int SHIP_GO_SEA_STATE = 1;
    public const int SHIP_COME_BACK_STATE = 2;
}
