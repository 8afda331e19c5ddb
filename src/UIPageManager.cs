/// <summary>
/// Page ids read under this name (PresetTeam.cs, UIBookBuffActivePage.cs, UIExploreCardPage.cs, UIExploreRepairPage.cs ...). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageManager
{
    public class PageIdentifier
    {
        public const int UIPresetTeamPage = 120431;
    }
    public class UIPage
    {
        public const int BATTLE_TEAM_CHANGE_PAGE = 120433;
    }
    public class PageAnimDefine
    {
        public const int UIAnimLeftIn2Normal = 100;
    }
    public class ePageID
    {
        public const int BattleOverlay = 120439;
    }
    public class Pages
    {
        public const int DeathMatchBattle = 120442;
        public const int KillBossDataPage = 120443;
    }
}
