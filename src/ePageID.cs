public enum ePageID
{
    UIRelicBattle = 7320055,
    UIRelicWarPage = 7320056,
    UIRelicFightResult = 7320057,
    UIRelicRankPop = 7320058,
    UIRelicReport = 7320059
}
