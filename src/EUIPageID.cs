public enum EUIPageID
{
    UICrossServiceResourceScoreRankPage = 7320087,
    UICrossServiceResourceScoreRankRewardPage = 7320088
}
