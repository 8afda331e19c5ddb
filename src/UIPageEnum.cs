/// <summary>
/// Page ids read under this name (UIDialogErrorPage.cs, UIDialogItemOkPage.cs, UIDialogOkCancelPage.cs, UIDialogOkPage.cs ...). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageEnum
{
    public const int AddApple = 120352;
    public const int Hero2Piece = 120353;
    public const int HeroInfo = 120354;
    public const int GiftDetail = 120355;
    public const int ArmDetail = 120356;
    public const int BookDetail = 120357;
    public const int GetMaterialInfo = 120358;
    public const int PopCharge = 120359;
}
