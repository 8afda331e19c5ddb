public class EventIDEnum
{
    public const int LocalTimeHeartbeat = 7310283;
}
