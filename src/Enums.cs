/// <summary>
/// Groups a data-center event id, an item type and a show/hide page animation enum.
/// </summary>
public class Enums
{
    public enum DataCenterEventType
    {
        WorldExploreUpdate = 7310124
    }
    public enum ItemType
    {
        Fellowship = 0
    }
    public enum UIPageAnimType
    {
        Hide = 0,
        Show = 1
    }
}
