/// <summary>
/// Page ids: Consortia follows UIPageIDs.PAGE_ID_GUILD, and the others are literal numbers.
/// </summary>
public enum EGUIPageID
{
    ElitePage = 7320005,
    ChampionShipEntranceUIPage = 7320006,
    Consortia = UIPageIDs.PAGE_ID_GUILD,
    GemLootPage = 7320010,
    WorldBossGropPage = 7320012
}
