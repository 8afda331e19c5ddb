/// <summary>
/// Holds the ticket-purchase receipt event id as an integer constant.
/// </summary>
public class EnumEventId
{
    public const int EID_RECEIVE_BUY_TICKET = 7310122;
}
