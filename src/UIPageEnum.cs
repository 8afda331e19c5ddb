/// <summary>
/// Page ids read under this name (UIMessage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageEnum
{
    public const int AddApple = 120352;
    public const int HeroInfo = 120354;
    public const int GiftDetail = 120355;
    public const int BookDetail = 120357;
}
