/*
 * Holds the state of one exploration run: durability, current and total repair counts, a finish
 * flag, the current cell, and lists of all cells and passed cells. The State_ and Type_ constants
 * give fixed integer codes for cell visibility and cell content. Both list properties create an
 * empty list on first read, so callers never receive null from them.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExploreData
{
    #region Constant
    public const int State_Invisible = 0;
    public const int State_Visible = 1;
    public const int State_Ban = 2;

    public const int Type_Null = 0;
    public const int Type_Start = 1;
    public const int Type_Naval_Ship = 2;
    public const int Type_Pirate_Ship = 3;
    public const int Type_Random_Event = 4;
    public const int Type_Special_Event = 5;
    public const int Type_Chest = 6;
    public const int Type_Bomb = 7;
    public const int Type_Boss = 8;
    #endregion Constant
    #region Data

    private int mCurDurability;
    private ExploreItemData mCurExploreItem;
    private List<ExploreItemData> mAllExploreItems;
    private List<ExploreItemData> mPassExploreItems;

    private bool mIsFinish;

    private int mCurRepairCount;
    private int mTotalRepairCount;
    #endregion Data
    #region Property
    public bool IsFinish
    {
        get { return mIsFinish; }
        set { mIsFinish = value; }
    }
    public int TotalRepairCount
    {
        get { return mTotalRepairCount; }
        set { mTotalRepairCount = value; }
    }
    public int CurRepairCount
    {
        get
        {
            return mCurRepairCount;
        }
        set
        {
            mCurRepairCount = value;
        }
    }
    public int CurDurability
    {
        get
        {
            return mCurDurability;
        }
        set
        {
            mCurDurability = value;
        }
    }
    public List<ExploreItemData> AllExploreItems
    {
        get
        {
            if (mAllExploreItems == null)
            {
                mAllExploreItems = new List<ExploreItemData>();
            }
            return mAllExploreItems;
        }
    }
    public List<ExploreItemData> PassExploreItems
    {
        get
        {
            if (mPassExploreItems == null)
            {
                mPassExploreItems = new List<ExploreItemData>();
            }
            return mPassExploreItems;
        }
        // Setting null is allowed; the next read replaces it with a new empty list.
        set { mPassExploreItems = value; }
    }
    public ExploreItemData CurExploreItem
    {
        get
        {
            return mCurExploreItem;
        }

        set
        {
            mCurExploreItem = value;
        }
    }
    #endregion Property
    #region Function
    public ExploreData()
    {
        // Starts at grid column 1, row 1, which is cell id 0 at position (-484, 109).
        mCurExploreItem = new ExploreItemData(1, 1);
    }
    private void SetListOfAllState()
    {
        if (mAllExploreItems == null)
        {
            mAllExploreItems = new List<ExploreItemData>();
        }

        for (int i = 0; i < mAllExploreItems.Count; i++)
        {
        }
    }
    #endregion Function
}
