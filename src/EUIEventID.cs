public enum EUIEventID
{
    GetSailingRankList = 7310159,
    GetSailingTopRank = 7310160,
    GetSceneInfo = 7310161
}
