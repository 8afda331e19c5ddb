/*
 * Describes one freight ship for resource sailing. Identity and grade come from a ShipItem or
 * ShipTable. Stamina cost and sailing minutes for the current star come from FreightShipInfoTable,
 * and per-star bonus values are cached in a dictionary. Changing Star rereads the cost and
 * duration, while the current and next star bonuses are read from the cache. Raid state such as
 * robbery counts, rewards, enemy info and team data is set from outside.
 */
using System.Collections.Generic;


public class ResourceShipItem
{
    bool mbDisposed = false;
    bool mbRequesting = false;

    public int ID
    {
        get { return mID; }
    }

    public int Camp
    {
        get { return mCamp; }
    }

    public int Star
    {
        get { return mStar; }
        set 
        {
            // Setting the star recomputes the stamina cost and sailing minutes for the new level.
            // If the table has no row for that star, the previous values remain.
            mStar = value;
            ConfigResourceShipItem();
        }
    }

    public string Name
    {
        get { return mName; }
    }

    public string ImgName
    {
        get { return mImgName; }
    }

    public int TotalSailingMinute
    {
        get { return mTotalSailingMinute; }
    }

    public int CostStamina 
    {
        get { return mCostStamina; }
    }

    public bool IsBeRobbed
    {
        get { return mIsBeRobbed; }
        set { mIsBeRobbed = value; }
    }

    public string Grade
    {
        get { return mGrade; }
    }

    public bool IsHighestScoreShip
    {
        get { return mIsHighestScoreShip; }
        set { mIsHighestScoreShip = value; }
    }
    
    public int TeamCaptain
    {
        get { return mTeamCaptain; }
        set { mTeamCaptain = value; }
    }

    public ResourceEnemyItem EnemyInfo
    {
        get 
        {
            // Created lazily, so callers can set fields on EnemyInfo without a null check.
            if (mEnemyInfo == null)
            {
                mEnemyInfo = new ResourceEnemyItem();
            }
            return mEnemyInfo; 
        }
        set { mEnemyInfo = value; }
    }

    public FightTeamPrefab TeamData
    {
        get { return mTeamData; }
        set { mTeamData = value; }
    }

    public PlayerActor[] TeamFellows
    {
        get { return mTeamFellows; }
    }

    public List<ItemData> GetResource
    {
        get { return mGetResource; }
        set { mGetResource = value; }
    }

    public long EndSailingTime
    {
        get { return mEndSailingTime; }
        set { mEndSailingTime = value; }
    }

    public int BeRobbedNum
    {
        get { return mBeRobbedNum; }
        set { mBeRobbedNum = value; }
    }

    public int BeRobbedSuccessNum
    {
        get { return mBeRobbedSuccessNum; }
        set { mBeRobbedSuccessNum = value; }
    }

    public int RestBeRobbedNum
    {
        // The remaining count is the shared limit minus robberies so far. If the limit were 3, one
        // robbery would leave 2.
        get { return CrossServiceResourceData.RESOURCE_SHIP_CAN_BE_ROBBED_NUM - mBeRobbedNum; }
    }

    public int PortID
    {
        get { return mPortID; }
        set { mPortID = value; }
    }

    public int DiffID
    {
        get { return mDiffID; }
        set { mDiffID = value; }
    }

    public ResourceShipItem(ShipItem ship)
    {
        mID = ship.ID;
        mName = ship.Name;
        mStar = ship.ShipLevel;
        // The image name pads the id to four digits, so id 12 gives ship-0012, while ids above
        // 9999 keep all their digits.
        mImgName = "ship-" + (ship.ID).ToString("D4");
        mGrade = ship.Grade;
        // mStar must be set before this call, which looks up the row for that star.
        // GetStarAttributeDic then fills the cache used by the star-bonus getters.
        ConfigResourceShipItem();
        GetStarAttributeDic();
    }

    public ResourceShipItem(int shipItemID)
    {
        mID = shipItemID;
        mImgName = "ship-" + shipItemID.ToString("D4"); 
        // Built from the id alone, so the star stays 0, and the cost and minutes come from a
        // star-0 row if the table has one. Grade and name stay null when the ship table has no
        // entry.
        ShipTable data = DataTableMgr.Instance.GetShipTable(shipItemID);
        if (data != null)
        {
            mGrade = data.Grade;
            mName = data.InitialName;
        }
        ConfigResourceShipItem();
        GetStarAttributeDic();
    }

    public void Dispose()
    {
        if (mbDisposed == true)
        {
            return;
        }
        mbDisposed = true;
    }

    void ConfigResourceShipItem()
    {
        FreightShipInfoTable data = DataTableMgr.Instance.GetFreightShipInfoTable(mID);
        FreightShipInfoTable.stFreightShipInfoParam param;
        if (data != null&&data.data.TryGetValue(mStar,out param))
        {
            mCostStamina = param.Consumes;
            mTotalSailingMinute = param.LastMinutes;
        }
    }

    /** 星级->星级加成属性 */
    void GetStarAttributeDic()
    {
        // The cache is created even when the table is missing, so the star-bonus getters find
        // nothing instead of failing.
        mStarAttributeDic = new Dictionary<int, ResourceShipStarAttributeStruct>();
        FreightShipInfoTable data = DataTableMgr.Instance.GetFreightShipInfoTable(mID);
        if (data != null)
        {
            Dictionary<int, FreightShipInfoTable.stFreightShipInfoParam> dic = data.data;
            foreach (var kp in dic)
            {
                int star = kp.Key;
                FreightShipInfoTable.stFreightShipInfoParam param = kp.Value;
                ResourceShipStarAttributeStruct resourceShipStarAttribute = new ResourceShipStarAttributeStruct();
                // The bonus reward id is the second value of the first RewardRange list, so a
                // first list of [1, 2003] gives 2003. It stays at the default when there is no
                // list or the first list has fewer than two values.
                if (param.RewardRange.Count > 0)
                {
                    List<int> list = param.RewardRange[0];
                    if (list.Count > 1)
                    {
                        resourceShipStarAttribute.RewardPlusID = list[1];
                    }
                }
                resourceShipStarAttribute.RewardPlusValue = param.RewardRrate;
                resourceShipStarAttribute.ScorePlusValue = param.ScoreRate;
                mStarAttributeDic.Add(star, resourceShipStarAttribute);
            }
        }
    }

    public ResourceShipStarAttributeStruct GetCurrentStarAttribute()
    {
        ResourceShipStarAttributeStruct resourceShipStarAttribute;
        // TryGetValue leaves the default value when the current star has no row.
        mStarAttributeDic.TryGetValue(mStar, out resourceShipStarAttribute);
        return resourceShipStarAttribute;
    }

    public ResourceShipStarAttributeStruct GetNextStarAttribute()
    {
        ResourceShipStarAttributeStruct resourceShipStarAttribute;
        // Looks up star + 1, so at the highest star in the table it returns the default value.
        mStarAttributeDic.TryGetValue(mStar + 1, out resourceShipStarAttribute);
        return resourceShipStarAttribute;
    }

    /**  船ID */
    int mID;
    /** 阵营ID */
    int mCamp;
    /** 船星级 */
    int mStar;
    /** 船名称 */
    string mName;
    /** 船只图片名称 */
    string mImgName;
    /** 船只品质 */
    string mGrade;
    /** 基础体力消耗值 */
    int mCostStamina;
    /** 总航行时间 */
    int mTotalSailingMinute;
    /** 远航完成时间 */
    long mEndSailingTime;
    /** 被抢次数 */
    int mBeRobbedNum = 0;
    /** 被抢成功次数 */
    int mBeRobbedSuccessNum = 0;
    /** 远航是否完成 */
    bool mIsSailComplete;
    /** 是否被抢 */
    bool mIsBeRobbed = false;
    /** 获得的奖励资源 */
    List<ItemData> mGetResource;
    /** 星级属性 */
    Dictionary<int, ResourceShipStarAttributeStruct> mStarAttributeDic;
    /**  助战的团队中队长acp id */
    int mTeamCaptain = 0;
    /** 敌人信息 */
    ResourceEnemyItem mEnemyInfo;
    /** 港口ID */
    int mPortID;
    /** 难度ID */
    int mDiffID;
    /** 战力最强船只 */
    bool mIsHighestScoreShip =false;
    FightTeamPrefab mTeamData;
    /// <summary>
    /// Allocated with five empty slots at construction. TeamFellows returns this same array, so
    /// callers fill it in place.
    /// </summary>
    PlayerActor[] mTeamFellows = new PlayerActor[5];
}
