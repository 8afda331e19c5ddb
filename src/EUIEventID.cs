/// <summary>
/// UI events: two copy GameEventIDs constants, and GetSceneInfo uses a literal number.
/// </summary>
public enum EUIEventID
{
    GetSailingRankList = GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_RANK_LIST,
    GetSailingTopRank = GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_TOP_SCORE_RANK,
    GetSceneInfo = 7310128
}
