public enum EGUIPageID
{
    NormalDungeonEnterConfirm = 7320003,
    ChallengeList = 7320004,
    ElitePage = 7320005,
    ChampionShipEntranceUIPage = 7320006,
    ConvertShop = 7320007,
    HeroList = 7320008,
    Consortia = 7320009,
    GemLootPage = 7320010,
    DailyOpen = 7320011,
    WorldBossGropPage = 7320012,
    AdventureEnter = 7320013
}
