/// <summary>
/// Screen ids read under this name (UIShipTradeRewardPage.cs). The city switch opens with the loading screen's
/// parameters (to/from), so it is screen 603, which UIProtocol registers with the loading screen's creator.
/// </summary>
public enum ENUM_SCREEN_DEF
{
    E_SCREEN_SWITCH_CITY = 603
}
