public enum EUIEventID
{
    GetSailingRankList = 7310126,
    GetSailingTopRank = 7310127,
    GetSceneInfo = 7310128
}
