/// <summary>
/// The "type" a page is opened with from the adventure world, numbered in declaration order.
/// </summary>
public class ShareData
{
    public enum PageMap
    {
        AFF_formation = 0,
    }
}
