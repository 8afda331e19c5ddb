public enum ePageID
{
    UIRelicRankPop = 7320027
}
