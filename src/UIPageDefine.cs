/// <summary>
/// Page ids read under this name (UIChallengePage.cs, UIMysteryPubScoreRankPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPageDefine
{
    public const int UISailingScoreRank = 120338;
    public const int UIArenaScoreRank = 120339;
    public class EPageAnimInType
    {
        public const int EPAIT_SCALE = 100;
    }
    public class EPageAnimOutType
    {
        public const int EPAIT_SCALE_CLOSE = 100;
    }
}
