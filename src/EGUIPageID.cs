public enum EGUIPageID
{
    ThirdAnniversaryActivity = 7320010,
    NormalDungeonEnterConfirm = 7320011,
    ChallengeList = 7320012,
    ElitePage = 7320013,
    ChampionShipEntranceUIPage = 7320014,
    ConvertShop = 7320015,
    HeroList = 7320016,
    Consortia = 7320017,
    GemLootPage = 7320018,
    DailyOpen = 7320019,
    TradePage = 7320020,
    RankPage = 7320021,
    WorldBossGropPage = 7320022,
    AdventureEnter = 7320023
}
