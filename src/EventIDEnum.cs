/// <summary>
/// Maps the local time heartbeat onto the server time notify event.
/// </summary>
public class EventIDEnum
{
    public const int LocalTimeHeartbeat = GameEventIDs.EID_SERVER_TIME_NOTIFY;
}
