/// <summary>
/// Holds data for one explore map point, plus an enum of point statuses numbered 0 to 2.
/// </summary>
public struct ExplorePointInfo
{
    public int[] pos;
    public int event_id;
    public int status;
    public int visible;
    public JSONObject extra_args;
}

public enum ExplorePointStatus
{
    EXPLORE_MAP_POINT_STATUS_NEW = 0,
    EXPLORE_MAP_POINT_STATUS_PASS_BY = 1,
    EXPLORE_MAP_POINT_STATUS_BACK = 2,
}
