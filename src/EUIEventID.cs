public enum EUIEventID
{
    GetSailingRankList = 7310124,
    GetSailingTopRank = 7310125,
    GetSceneInfo = 7310126
}
