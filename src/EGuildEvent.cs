public class EGuildEvent
{
    public const int DataInfo = 7310111;
}
