/// <summary>
/// Values read under this name (UIFriendEnemyInfoPage.cs, UIWorldExploreQuickCheckPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UIPageActionType
{
    public const int Side = 100;
    public const int Down = 101;
}
