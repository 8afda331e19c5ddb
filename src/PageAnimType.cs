/// <summary>
/// Values read under this name (BadgeCombineUIPage.cs, TreasurePlayIslandUIPage.cs, UIActivityLotterySFellowPage.cs, UIAdventureRankPage.cs ...), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class PageAnimType
{
    public const int BottomToTop = 100;
    public const int PushToUp = 101;
    public const int PopUp = 102;
    public const int PopDown = 103;
    public const int EnumAnimZoomOut = 104;
    public const int FlyToLeft = 105;
    public const int PullUpRight = 106;
    public const int ScaleOut = 107;
    public const int Increase100 = 108;
    public const int Decrease100 = 109;
    public const int FlyToLeftTop = 110;
}
