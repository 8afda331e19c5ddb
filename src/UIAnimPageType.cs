/// <summary>
/// Values read under this name (UIGuildBattlePreparePage.cs, UIGuildBattleResultPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UIAnimPageType
{
    public const int UIAnim_None = 100;
    public const int UIAnim_SCALE = 101;
}
