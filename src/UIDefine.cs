/// <summary>
/// Values read under this name (UIPublicFellowInfoPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UIDefine
{
    public class PageAnimType
    {
        public const int FromLeftAndRight = 100;
        public const int ToSide = 101;
    }
}
