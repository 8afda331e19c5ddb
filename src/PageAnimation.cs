/// <summary>
/// Values read under this name (UIFellowQualityUpPage.cs, UIFellowRelationActivePage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class PageAnimation
{
    public const int FellowPageIn = 100;
    public const int FellowPageOut = 101;
}
