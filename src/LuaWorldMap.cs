/// <summary>
/// Values read under this name (UIShipTradeRewardPage.cs), numbered in declaration order.
/// </summary>
public class LuaWorldMap
{
    public enum ENUM_KINGDOM
    {
        Kingdom_Cole = 0,
        Kingdom_Henger = 1,
    }
}
