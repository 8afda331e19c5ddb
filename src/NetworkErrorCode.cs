/// <summary>
/// Values read under this name (UIShipTradeRewardPage.cs, UIShipTradeRobPage.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public enum NetworkErrorCode
{
    ERROR_SUCCEED = 0,
}
