/// <summary>
/// Page ids read under this name (UIBookPage.cs).
/// </summary>
public class UIPageIds
{
    public const int UIGETFELLOWPAGE = UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO;
}
