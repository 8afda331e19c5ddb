/// <summary>
/// Values read under this name (UIDailyActivityPage.cs, UISeaBattleActivityDetailPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class PAGE_ANIM_TYPE
{
    public const int FLY_IN_FROM_BOTTOM = 100;
    public const int FLY_OUT_TO_BOTTOM = 101;
    public const int UP_RISE = 102;
}
