/// <summary>
/// Page ids read under this name (UITheWorldOfAdventurePage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class PageMap
{
    public const int EXPBox = 120226;
    public const int RewardGot = 120227;
}
