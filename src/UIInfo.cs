/// <summary>
/// Page ids read under this name (UIMagicClashDungeonPage.cs, UIResourceDungeonPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIInfo
{
    public const int UpgradePage = 120307;
    public const int FellowPiJiePage = 120308;
    public const int FailDramaPage = 120309;
    public const int BATTLE_WIN_UI_PAGE = 120316;
    public const int PET_SOULEXPUP_UI_PAGE = 120317;
}
