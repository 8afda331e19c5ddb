/// <summary>
/// Values read under this name (UIGuildHonorHallPage.cs), numbered in declaration order; page animation kinds that UIBasePage has no ANIM_* value for start at 100, where UIBasePage plays none.
/// </summary>
public class PageAnimionType
{
    public const int PageOpenType_MoveIn = 100;
    public const int PageCloseType_MoveOut = 101;
}
