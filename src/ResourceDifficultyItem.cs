
/// <summary>
/// Reads the settings of one difficulty of a freight port from FreightPortInfoTable, keyed first by
/// port id and then by difficulty id, and exposes them as read-only properties.
/// </summary>
public class ResourceDifficultyItem
{
    bool mbRequesting = false;
    bool mbDisposed = false;

    public int PortID
    {
        get { return mPortID; }
    }

    public int DifficultyID
    {
        get { return mDifficultyID; }
    }

    public string Name 
    {
        get { return mName; }
    }

    public string QualityName
    {
        get { return mQualityName; }
    }

    public int BaseScore 
    {
        get { return mBaseScore; }
    }

    public int OpenNeedScore
    {
        get { return mOpenNeedScore; }
    }

    public int OpenNeedSailingNum
    {
        get { return mOpenNeedSailingNum; }
    }

    public ItemData[] BaseReward
    {
        get { return mBaseReward; }
    }

    public ResourceDifficultyItem(int portID, int difficultyID)
    {
        mPortID = portID;
        mDifficultyID = difficultyID;
        FreightPortInfoTable data = DataTableMgr.Instance.GetFreightPortInfoTable(portID);
        FreightPortInfoTable.stFreightPortInfoParam param;
        // If the port table or the difficulty row is missing, only the two ids are set. The name
        // and quality name stay null, the scores and sailing count stay 0, and the reward stays
        // null.
        if (data != null && data.data.TryGetValue(difficultyID, out param))
        {
            mName = param.DifficultyName;
            mBaseScore = param.BaseScores;
            mOpenNeedScore = param.UnlockScore;
            mBaseReward = param.Rewards;
            mOpenNeedSailingNum = param.SailingTimes;
            mQualityName = param.QuestQuality;
        }
    }

    /// <summary>
    /// Only sets the disposed flag, and later calls return early.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed == true)
        {
            return;
        }
        mbDisposed = true;
    }

    /** 航运港口ID */
    int mPortID;

    /** 难度ID */
    int mDifficultyID;
    /** 难度名称 */
    string mName;
    /** 品质名称 */
    string mQualityName;
    
    /** 难度奖励 */
    ItemData[] mBaseReward;
    /** 难度基础评分值 */
    int mBaseScore;

    /** 难度开放所需评分值 */
    int mOpenNeedScore;
    /** 难度开放所需远航值 */
    int mOpenNeedSailingNum;
}
