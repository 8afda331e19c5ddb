/// <summary>
/// Values read under this name (UIGMPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UIMsgPage
{
    public class PageAnimStyle
    {
        public const int PAGE_ANIM_IN_UP = 100;
        public const int PAGE_ANIM_OUT_DOWN = 101;
    }
}
