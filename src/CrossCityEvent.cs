/// <summary>
/// Reads EventID, which is a different type from the EventId class because C# names are
/// case-sensitive.
/// </summary>
public class CrossCityEvent
{
    public const int CROSSCITY_CHAT = EventID.EVENT_SEND_RELICW_CHAT;
}
