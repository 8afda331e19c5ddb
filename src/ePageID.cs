public enum ePageID
{
    UIRelicRankPop = 7320034,
    UIRelicReport = 7320035
}
