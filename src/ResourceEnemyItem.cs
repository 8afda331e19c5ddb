
/// <summary>
/// Describes another player, the kind ResourceShipItem keeps as its enemy info: identity, level,
/// VIP level, guild, server, head icon, rank, combat and scores. It can be filled partly from a
/// positional JSON array or entirely through its setters.
/// </summary>
public class ResourceEnemyItem
{
    public long Cid
    {
        get { return mCid; }
        set { mCid = value; }
    }

    public int Rank
    {
        get { return mRank; }
        set { mRank = value; }
    }

    public int HistoryHighestScore
    {
        get { return mHistoryHighestScore; }
        set { mHistoryHighestScore = value; }
    }
   
    public string Name
    {
        get { return mName; }
        set { mName = value; }
    }

    public int Level
    {
        get { return mLevel; }
        set { mLevel = value; }
    }

    public int VipLevel
    {
        get { return mVipLevel; }
        set { mVipLevel = value; }
    }

    public string GuildName
    {
        get { return mGuildName; }
        set { mGuildName = value; }
    }

    public int HeadID
    {
        get { return mHeadID; }
        set { mHeadID = value; }
    }

    public int ServerID
    {
        get { return mServerID; }
        set { mServerID = value; }
    }

    public int Combat
    {
        get { return mCombat; }
        set { mCombat = value; }
    }

    public int Score
    {
        get { return mScore; }
        set { mScore = value; }
    }

    /// <summary>
    /// Reads by position: 0 player id, 1 server id, 2 name, 3 head id, 4 level, 5 VIP level, 6
    /// score. Rank, guild name, combat and historical highest score keep their defaults until set.
    /// </summary>
    public ResourceEnemyItem(JSONObject response)
    {
        mCid = response[0].i;
        mServerID = response[1].i;
        mName = response[2].str;
        mHeadID = response[3].i;
        mLevel = response[4].i;
        mVipLevel = response[5].i;
        mScore = response[6].i;
    }

    /// <summary>
    /// Used when the fields are filled through the setters. ResourceShipItem.EnemyInfo creates one
    /// this way on its first read.
    /// </summary>
    public ResourceEnemyItem()
    {
        
    }

    /// <summary>
    /// Only flags disposal, and repeated calls return early.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed == true)
        {
            return;
        }
        mbDisposed = true;
    }

    /** 玩家ID */
    long mCid;
    /** 玩家名称 */
    string mName;
    /** 玩家等级 */
    int mLevel;
    /**  vip等级 */
    int mVipLevel;
    /** 玩家公会名称 */
    string mGuildName;
    /** 服务器ID */
    int mServerID;
    /** 玩家头像ID */
    int mHeadID;
    /** 玩家排名 */
    int mRank;
    /** 玩家战力 */
    int mCombat;
    /** 防守队伍分数 */
    int mScore;
    /** 防守队伍历史最高分 */
    int mHistoryHighestScore;
    bool mbDisposed = false;
}
