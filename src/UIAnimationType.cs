/// <summary>
/// Values read under this name (UIEquipInfoNewPage.cs, UIFellowRankDetailPage.cs, UIFightRankDetailPage.cs, UIGuildRankDetailPage.cs ...), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UIAnimationType
{
    public const int S_MIDDLE_FROM_MIDDLE = 100;
    public const int DISAPPEAR = 101;
    public const int ScaleFromTopHalfQuarter = 102;
}
