/// <summary>
/// Page ids read under this name (UITheWorldOfAdventurePage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageData
{
    public class UIPageID
    {
        public const int PAGE_BOSS_CHAMPION_END = 120330;
        public const int PAGE_SET_FORMATION = 120332;
    }
}
