/// <summary>
/// Page ids read under this name in UIManager. The dialogs and pop-ups it opens are read as
/// UIPageIDs; these two have no UIPageIDs counterpart and take numbers above every UIPageIDs value.
/// </summary>
public class UIPagePath
{
    public const int UIignUpSchoolPreparedPage = 120458;
    public const int UIignUpSchoolPage = 120459;
}
