/// <summary>
/// Values read under this name (UIEquipPubPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class PageAnimationType
{
    public const int Inherit = 100;
}
