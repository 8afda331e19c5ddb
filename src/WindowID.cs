/// <summary>
/// Page ids read under this name (UIDalmCardPopupGetPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class WindowID
{
    public const int WID_FellowGetScroll = 120481;
    public const int WID_FellowGet = 120482;
}
