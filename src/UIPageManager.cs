/// <summary>
/// Page ids read under this name (UIMysteryPubScoreRankPage.cs, UIRelicBattleReportPage.cs, UISimpleBattleEndPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageManager
{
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
    }
}
