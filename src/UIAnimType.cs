/// <summary>
/// Values read under this name (UINewDalmCardRole.cs, UITipsPublicGemInfoPage.cs, UITipsPublicShipInfoPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class UIAnimType
{
    public const int OpenUI01 = 100;
    public const int CloseUI00 = 101;
    public const int Show = 102;
    public const int Hide = 103;
}
