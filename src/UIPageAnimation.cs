/// <summary>
/// Values read under this name (UIEnemyInfoPage.cs, UIGetHeroToPeacePage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UIPageAnimation
{
    public class PageAnimIn
    {
        public const int ScaleFromBig1 = 100;
    }
}
