/// <summary>
/// Values read under this name (UIBuyDicePage.cs, UIBuyDungeonTimesPage.cs, UIBuyEnegyPage.cs, UICrossServiceResourceShipInfoPage.cs ...), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UIPageAnimType
{
    public const int LEFT_TO_RIGHT = 100;
    public const int Flip3Dh = 101;
    public const int ID_TYPE_FROM_RIGHT = 102;
    public const int LeftToScreen = 103;
    public const int Fade = 104;
    public const int UPAT_ALPHA_OPACITY = 105;
    public const int BackFade = 106;
}
