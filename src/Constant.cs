/// <summary>
/// PlayerCurrencyType numbers credits as 0 and gold as 1.
/// </summary>
public class Constant
{
    public enum PlayerCurrencyType
    {
        PLAYER_CURRENCY_CREDITS = 0,
        PLAYER_CURRENCY_GOLD = 1
    }
}
