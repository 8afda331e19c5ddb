/// <summary>
/// Page ids read under this name (UIBattleDataPage.cs, UIBattleLosePage.cs, UIBattlePausePage.cs, UIQuickBattlePopupGetPage.cs). Ids with no UIPageIDs counterpart take numbers from 120001 up, above every UIPageIDs value, so UIManager sees no collision.
/// </summary>
public class UIPage
{
    public const int PAGE_ID_FELLOWUNLOCK = 120324;
    public const int PAGE_ID_BATTLESTATCOMM = 120325;
    public const int PAGE_ID_HEROCARDCOMM = 120326;
}
