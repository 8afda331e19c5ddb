/// <summary>
/// Page ids read under this name (UICrossServiceResourceShipInfoPage.cs, UIShipTradeHelperListPage.cs, UITheWorldOfAdventurePage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageData
{
    public class PageDefine
    {
        public const int CROSS_SERVICE_RESOURCE_RECORD = 120328;
    }
    public class UIPageID
    {
        public const int PAGE_BOSS_CHAMPION_END = 120330;
        public const int PAGE_SHOW_BOX_REWARD = 120331;
        public const int PAGE_SET_FORMATION = 120332;
        public const int PAGE_RECHARGE = 120333;
        public const int PAGE_CHALLENGE_TEAM = 120334;
    }
}
