/// <summary>
/// Holds the money-change event id as a plain integer constant.
/// </summary>
public class E_EVENTS
{
    public const int E_EVENTS_MONEY_CHANGE = 7310036;
}
