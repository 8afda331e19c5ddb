
/// <summary>
/// Holds one battlefield report: its id, timestamp, the id of the ship item taken, whether the
/// fight was won and the enemy ship, mostly as plain read-write properties. Dispose only sets a
/// flag, and a second call returns at once.
/// </summary>
public class ResourceBattlefieldReportItem
{
    bool mbDisposed = false;
    bool mbRequesting = false;

    public int ID
    {
        get { return mID; }
    }


    public long Time
    {
        get { return mTime; }
        set { mTime = value; }
    }

    public int BeRobbedShipItemID
    {
        get { return mBeRobbedShipItemID; }
        set { mBeRobbedShipItemID = value; }
    }
    public bool IsWon
    {
        get { return mIsWon; }
        set { mIsWon = value; }
    }
    public ResourceShipItem ShipInfo
    {
        get { return mShipInfo; }
        set { mShipInfo = value; }
    }
    public ResourceBattlefieldReportItem()
    {
       
    }

    public void Dispose()
    {
        if (mbDisposed == true)
        {
            return;
        }
        mbDisposed = true;
    }

    /**  战报ID */
    int mID;
    /** 战报生成时间戳 */
    long mTime;
    /** 被抢船只ID */
    int mBeRobbedShipItemID;
    /** 被抢次数*/
    int mBeRobbedNum;
    /** 是否战斗胜利 */
    bool mIsWon;
    /** 敌方船只 */
    ResourceShipItem mShipInfo;
}
