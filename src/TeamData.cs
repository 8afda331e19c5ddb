/// <summary>
/// Reads a team's name, team level, VIP level, icon id and icon frame id as strings from a JSON
/// object's character_name, user_level, vip_level, icon_id and icon_frame_id entries. It also
/// builds server information from the same object. All values are set once in the constructor and
/// exposed read-only.
/// </summary>
public class TeamData
{
    string mTeamName = null;
    string mVipLevel = null;
    string mTeamLevel = null;
    string mIconID = null;
    string mIconFrameID = null;
    ServerData mSvrInfo = null;
    public TeamData(JSONObject data)
    {
        mTeamName = data["character_name"].str;
        mTeamLevel = data["user_level"].str;
        mVipLevel = data["vip_level"].str;
        mIconID = data["icon_id"].str;
        mIconFrameID = data["icon_frame_id"].str;
        mSvrInfo = new ServerData(data);
    }
    public string TeamName
    {
        get { return mTeamName; }
    }
    public string VipLevel
    {
        get { return mVipLevel; }
    }

    public string TeamLevel
    {
        get { return mTeamLevel; }
    }
    public string IconID
    {
        get { return mIconID; }
    }

    public string IconFrameID
    {
        get { return mIconFrameID; }
    }

    public ServerData SvrInfo
    {
        get { return mSvrInfo; }
    }
}
