/// <summary>
/// Values read under this name (GoldClashRankPages.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class PageAnimationOutType
{
    public const int Fade = 100;
}
