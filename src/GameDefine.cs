/// <summary>
/// Values read under this name (BadgeDetailUIPage.cs), numbered in declaration order.
/// </summary>
public class GameDefine
{
    public enum BUTTON_STYLE_MODE
    {
        BUTTON_MID = 0,
    }
    public enum TRADE_TYPE
    {
        TRADE_TYPE_DIAMOND = 0,
        TRADE_TYPE_GOLD = 1,
    }
}
