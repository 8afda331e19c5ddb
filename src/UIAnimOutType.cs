/// <summary>
/// Values read under this name (UICrossServiceResourceBattlefieldReportPage.cs, UICrossServiceResourceDifficultyPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UIAnimOutType
{
    public const int ANIM_OUT_DIRECTLY = 100;
}
