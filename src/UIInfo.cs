/// <summary>
/// Page ids read under this name (BadgeInfoUIPage.cs, BadgeLogoUIPage.cs, UIFellowResetPage.cs, UIMagicClashDungeonPage.cs ...). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIInfo
{
    public const int BadgeUpgradePage = 120303;
    public const int BadgeListPage1 = 120305;
    public const int UpgradePage = 120307;
    public const int FellowPiJiePage = 120308;
    public const int FailDramaPage = 120309;
    public const int FellowTeamPage = 120310;
    public const int MagicClashDungeonSweepPage = 120311;
    public const int MagicClashItemRankPage = 120312;
    public const int OtherPlayerInfo = 120314;
    public const int BATTLE_WIN_UI_PAGE = 120316;
    public const int PET_SOULEXPUP_UI_PAGE = 120317;
    public const int NEW_RES_DUN_SWEEP_UI_PAGE = 120318;
}
