public enum EGUIPageID
{
    ElitePage = 7320005,
    ChampionShipEntranceUIPage = 7320006,
    Consortia = 7320009,
    GemLootPage = 7320010,
    WorldBossGropPage = 7320012
}
