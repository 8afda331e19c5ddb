/*
 * Represents one bond of a fellow, whose tiers come from the hero relation table as
 * RelationAttributeItem objects, one per row; tier i needs condition value i+1. The current tier
 * is the last of the consecutive tiers from mIndex whose conditions hold, and the next is the
 * first that fails. Both are recomputed on every read of CurrentRelationAttribute or
 * NextRelationAttribute. Activation needs mIsActivated, set by RelationData or a successful server
 * reply, and IsCanActivated, which is cached until IsChangeRelation is set again. For non-fellow
 * bonds, IsCanActivated may also mark the bond active and ask the server to record it.
 */
using System.Collections.Generic;

public class RelationItem
{
    public const int CLASS_A = 1;
    public const int CLASS_S = 2;

    PlayerActor mFellow;
    int mRelationItemID;
    int mSortValue;
    int mClass;
    string mName;
    string mUnlockDes;
    List<RelationAttributeItem> mAllRelationAttribute;
    bool mIsActivated;
    bool mIsCanActivated;

    /// <summary>
    /// Index of the current tier; it only moves forward, since the scans start from it.
    /// </summary>
    int mIndex;
    RelationAttributeItem mCurrentRelationAttribute;
    RelationAttributeItem mNextRelationAttribute;

    bool mIsNew;
    /// <summary>
    /// True while a set_fellow_hero_relation call is outstanding, so repeat requests get
    /// CALLSERVER_WAITING.
    /// </summary>
    bool mRequesting;

    float fPrevCheck = 0.0f;

    public RelationItem(PlayerActor fellow, int id)
    {
        mFellow = fellow;
        mRelationItemID = id;

        // The order matters: CheckActive reads the tier that GetCurrentRelationAttribute has just
        // chosen, which needs the tiers ConfigRelationData built.
        ConfigRelationData();
        GetCurrentRelationAttribute();

        CheckActive();
    }

    bool mbDisposed = false;
    /// <summary>
    /// Starts true, so the first IsCanActivated read evaluates conditions instead of returning the
    /// value seeded by CheckActive.
    /// </summary>
    bool mIsChangeRelation = true;

    public int FellowID
    {
        get { return mFellow.ID; }
    }

    public bool IsChangeRelation
    {
        get { return mIsChangeRelation; }
        set { mIsChangeRelation = value; }
    }

    //羁绊属性
    public List<RelationAttributeItem> AllRelationAttribute
    {
        get { return mAllRelationAttribute; }
        set { mAllRelationAttribute = value; }
    }

    //当前羁绊属性
    public RelationAttributeItem CurrentRelationAttribute
    {
        get
        {
            GetCurrentRelationAttribute();
            return mCurrentRelationAttribute;
        }
    }

    //下一个羁绊属性
    public RelationAttributeItem NextRelationAttribute
    {
        get
        {
            GetCurrentRelationAttribute();
            return mNextRelationAttribute;
        }
    }

    //激活状态
    public bool IsActivated
    {
        get 
        {
            // Both flags must hold, and reading this can recompute the cached condition state.
            return IsCanActivated && mIsActivated;
        }
        set 
        {
            // Only the local flag is set here; nothing is sent to the server.
            mIsActivated = value;
            if (GameMgr.Instance.LocalPlayerInfo != null)
            {
                GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
            }
        }
    }

    //是否可激活
    public bool IsCanActivated
    {
        get
        {
            if (!mIsChangeRelation)
            {
                // While no change is pending, the cached result is returned without touching the
                // tables.
                return mIsCanActivated;
            }

            // A bond with no item table entry is treated as a fellow bond.
            ItemTable it = DataTableMgr.Instance.GetItemTable(mRelationItemID);
            int type = (int)EItemType.FELLOW;
            if (it != null)
            {
                type = it.ItemType;
            }

            // Non-fellow bonds are recomputed from false each time the change flag is set. A
            // fellow bond that could already activate skips the scan and stays true.
            if (type != (int)EItemType.FELLOW) 
            {
                mIsCanActivated = false;
            }

            if (!mIsCanActivated)
            {
                if (mAllRelationAttribute != null)
                {
                    for (int i = mIndex; i < mAllRelationAttribute.Count; i++)
                    {
                        mCurrentRelationAttribute = mAllRelationAttribute[mIndex];
                        // The first tier whose condition holds makes the bond activatable. A
                        // non-fellow bond not yet active is also marked active locally and, for a
                        // local fellow not temporarily added to the team, reported to the server.
                        if (mCurrentRelationAttribute.CheckCondition())
                        {
                            if (type != (int)EItemType.FELLOW)
                            {
                                if (!mIsActivated)
                                {
                                    mIsActivated = true;
                                    if (mFellow != null)
                                    {
                                        if (mFellow.IsLocalPlayerFellow && !mFellow.IsTempAddToTeam)
                                        {
                                            RequestActiveRelation();
                                        }
                                    }
                                }
                            }
                            mIsCanActivated = true;
                            break;
                        }
                    }
                }
            }

            // Clearing the flag makes later reads return the cached value until IsChangeRelation
            // is set again, for example by a RelationData IsChange* setter.
            mIsChangeRelation = false;
            return mIsCanActivated;
        }
        set
        {
            mIsCanActivated = value;
        }
    }

    //新激活
    public bool IsNew
    {
        get
        {
            return mIsNew;
        }
        set
        {
            mIsNew = value;
        }
    }

    //属性索引
    public int Index
    {
        get 
        {
            return mIndex;
        }
    }

    //排序值
    public int SortValue
    {
        get
        {
            return mSortValue;
        }
    }

    //该羁绊的档次 1A,2S
    public int Class
    {
        get
        {
            return mClass;
        }
    }

    //名称
    public string Name
    {
        get
        {
            return mName;
        }
    }

    //激活条件描述
    public string UnlockDes
    {
        get
        {
            return mUnlockDes;
        }
    }

    //羁绊ID
    public int RelationItemID
    {
        get
        {
            return mRelationItemID;
        }
    }

    public PlayerActor Fellow
    {
        get
        {
            return mFellow;
        }
    }

    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        mFellow = null;

        if(mCurrentRelationAttribute != null)
        {
            mCurrentRelationAttribute.Dispose();
            mCurrentRelationAttribute = null;
        }
        if(mNextRelationAttribute != null)
        {
            mNextRelationAttribute.Dispose();
            mNextRelationAttribute = null;
        }

        if (mAllRelationAttribute != null)
        {
            for (int i = 0; i < mAllRelationAttribute.Count; i++)
            {
                if (mAllRelationAttribute[i] != null)
                {
                    mAllRelationAttribute[i].Dispose();
                    mAllRelationAttribute[i] = null;
                }
            }
            mAllRelationAttribute.Clear();
            mAllRelationAttribute = null;
        }

        mbDisposed = true;
    }

    //获取当前属性
    void GetCurrentRelationAttribute()
    {
        // With no tiers, nothing changes and both tier fields keep their previous values (null for
        // a new item).
        if (mAllRelationAttribute == null || mAllRelationAttribute.Count == 0)
        {
            return;
        }

        mCurrentRelationAttribute = mAllRelationAttribute[mIndex];
        mNextRelationAttribute = null;
        // Walks from mIndex while conditions hold. With four tiers and only the first two holding,
        // mIndex becomes 1, current is tier 2 and next is tier 3. If all hold, next stays null. If
        // the tier at mIndex fails, it stays current and also becomes next.
        for (int i = mIndex; i < mAllRelationAttribute.Count; i++)
        {
            if(mAllRelationAttribute[i].CheckCondition())
            {
                mIndex = i;
                mCurrentRelationAttribute = mAllRelationAttribute[mIndex];
            }
            else
            {
                mNextRelationAttribute = mAllRelationAttribute[i];
                break;
            }
        }
    }

    void ConfigRelationData()
    {
        HeroRelationTable allRelationTable = DataTableMgr.Instance.GetHeroRelationTable(mFellow.ID);
        if (allRelationTable != null)
        {
            Dictionary<int, HeroRelationTable.stHeroRelationParam> dicRelations = allRelationTable.data;
            HeroRelationTable.stHeroRelationParam relationParam;

            if (dicRelations.TryGetValue(mRelationItemID, out relationParam))
            {
                mAllRelationAttribute = new List<RelationAttributeItem>();
                List<List<int>> attrList = relationParam.Attribute;
                for (int i = 0; i < attrList.Count; i++)
                {
                    List<int> attrRow = attrList[i];
                    // Rows with fewer than three numbers are skipped, but the condition value
                    // still comes from the row position. When the bond id is absent, name,
                    // priority, class and unlock text keep their defaults.
                    if (attrRow.Count > 2)
                    {
                        int conditionValue = i + 1;
                        RelationAttributeItem aItem = new RelationAttributeItem(attrRow[0], attrRow[1], attrRow[2], mFellow, mRelationItemID, conditionValue);
                        mAllRelationAttribute.Add(aItem);
                    }
                }

                mName = relationParam.RelationName;
                mSortValue = relationParam.Priority;
                mClass = relationParam.RelativeAsss;
                mUnlockDes = relationParam.UnlockDescription;
            }
        }
    }

    void CheckActive()
    {
        // Seeds the cache from the current tier only; with no tiers mIsCanActivated stays false.
        if (mCurrentRelationAttribute != null)
        {
            mIsCanActivated = mCurrentRelationAttribute.CheckCondition();
        }
    }

    /// <summary>
    /// Returns CALLSERVER_WAITING while a call is pending. Otherwise it sends the fellow id and
    /// bond id and returns SUCCEED at once, which only means the call was sent.
    /// </summary>
    public int RequestActiveRelation()
    {
        if(mRequesting) return GameConst.CALLSERVER_WAITING;
        mRequesting = true;
        GameMgr.Instance.rpc.DesCall("set_fellow_hero_relation", new object[] { mFellow.ID, mRelationItemID }, new SelreNo.SelreNoCallback(OnRequestActiveRelation));
        return GameConst.SUCCEED;
    }
    /// <summary>
    /// Clears the pending flag whatever the result. Only a SUCCEED code in the first response
    /// element activates the bond and dirties fellow and fight-power data; the code is broadcast as
    /// a message box result in every case.
    /// </summary>
    void OnRequestActiveRelation(JSONObject response)
    {
        mRequesting = false;
        int ret = (int)response[0].n;
        if (ret == GameConst.SUCCEED)
        {
            mIsActivated = true;
            mFellow.DataDirty = true;
            if (GameMgr.Instance.LocalPlayerInfo != null)
            {
                GameMgr.Instance.LocalPlayerInfo.FightPowerDirty = true;
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)E_MESSAGE_BOX_TYPE.MSG_BOX_RESULT, ret));
    }
}
