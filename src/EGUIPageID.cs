public enum EGUIPageID
{
    NormalDungeonEnterConfirm = 7320006,
    ChallengeList = 7320007,
    ElitePage = 7320008,
    ChampionShipEntranceUIPage = 7320009,
    ConvertShop = 7320010,
    HeroList = 7320011,
    Consortia = 7320012,
    GemLootPage = 7320013,
    DailyOpen = 7320014,
    TradePage = 7320015,
    WorldBossGropPage = 7320016,
    AdventureEnter = 7320017
}
