/*
 * Wraps configured scenes and their dungeons with per-player progress for the adventure map. An
 * AdventureSceneItem builds a SceneItem from an id and turns each of its DungeonItems into an
 * AdventureDungeonItem that starts at status 0 with zero counts. Other code then updates that
 * progress through the setters. Both wrapper types sort by delegating to their configuration
 * object's CompareTo, and the scene's queries read the dungeon statuses. AdventureMapSpeedRate is
 * a separate component that only holds two values.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

/// <summary>
/// Pairs one dungeon's configuration with the player's progress on it; the progress fields change
/// only through the constructors and setters.
/// </summary>
public class AdventureDungeonItem : IComparable<AdventureDungeonItem>
{
    // 副本配置信息
    private DungeonItem mDungeonItem;
    // 副本状态
    private int mDungeonStatus;
    // 副本攻打次数
    private int mEnterNum;
    private int mSweepNum;
    private int mLastEnterTime;
    private BoxData mBoxData;

    public AdventureDungeonItem()
    { 
    }

    public AdventureDungeonItem(DungeonItem item, int dungeonStatus, int enterNum, int sweepNum, int lastEnterTime)
    {
        mDungeonItem = item;
        mDungeonStatus = dungeonStatus;
        mEnterNum = enterNum;
        mSweepNum = sweepNum;
        mLastEnterTime = lastEnterTime;
    }

    public AdventureDungeonItem(DungeonItem item)
    {
        mDungeonItem = item;
        mDungeonStatus = 0;
        mEnterNum = 0;
        mSweepNum = 0;
        mLastEnterTime = 0;
    }

    public DungeonItem DungeonItem
    {
        get { return mDungeonItem; }
        set { mDungeonItem = value; }
    }

    public int DungeonStatus
    {
        get { return mDungeonStatus; }
        set { mDungeonStatus = value; }
    }

    public int EnterNum
    {
        get { return mEnterNum; }
        set { mEnterNum = value; }
    }

    public int SweepNum
    {
        get { return mSweepNum; }
        set { mSweepNum = value; }
    }

    public int LastEnterTime
    {
        get { return mLastEnterTime; }
        set { mLastEnterTime = value; }
    }

    public BoxData BoxData
    {
        get { return mBoxData; }
        set { mBoxData = value; }
    }

    /// <summary>
    /// Order follows the DungeonItem comparison; a null other returns 1, so this item sorts after
    /// it.
    /// </summary>
    public int CompareTo(AdventureDungeonItem other)
    {
        if (other == null)
        {
            return 1;
        }

        return this.DungeonItem.CompareTo(other.DungeonItem);
    }

    /// <summary>
    /// Two entries are the same dungeon only when Id, ScreenId and Type all match, so equal Ids in
    /// different screens or types stay distinct. A null argument, or one without configuration,
    /// gives false.
    /// </summary>
    public bool IsSameDungeon(AdventureDungeonItem item)
    {
        if (item == null || item.DungeonItem == null)
        {
            return false;
        }

        return this.DungeonItem.Id == item.DungeonItem.Id 
            && this.DungeonItem.ScreenId == item.DungeonItem.ScreenId 
            && this.DungeonItem.Type == item.DungeonItem.Type;
    }

    public void Dispose()
    {

    }
}
public class AdventureMapSpeedRate : MonoBehaviour
{
	/// <summary>
	/// Nothing in this class reads these values; they default to a rate of 1 with IsCirculation on.
	/// </summary>
	public float SpeedRate = 1;
	public bool IsCirculation = true;
}


public class AdventureSceneItem : IComparable<AdventureSceneItem>
{
    //场景配置信息
    private SceneItem mSceneItem;
    private List<AdventureDungeonItem> mAdventureDungeonItems = new List<AdventureDungeonItem>();
    //开启的宝箱数据
    private List<BoxData> mBoxDataList;

    /// <summary>
    /// Unlike the single-id constructor, this one leaves dungeons in configuration order. When the
    /// scene has no DungeonItems, the list stays empty and BoxDataList stays null.
    /// </summary>
    public AdventureSceneItem(int id,int type)
    {
         mSceneItem = new SceneItem(id,type);
         if (mSceneItem != null && mSceneItem.DungeonItems != null)
         {
             mAdventureDungeonItems.Clear();
             foreach (DungeonItem item in mSceneItem.DungeonItems)
             {
                 mAdventureDungeonItems.Add(new AdventureDungeonItem(item));
             }
             mBoxDataList = new List<BoxData>();
         }
    }

    public AdventureSceneItem(int id)
    {
        mSceneItem = new SceneItem(id);
        if (mSceneItem != null && mSceneItem.DungeonItems != null)
        {
            mAdventureDungeonItems.Clear();
            foreach (DungeonItem item in mSceneItem.DungeonItems)
            {
                mAdventureDungeonItems.Add(new AdventureDungeonItem(item));
            }
            // Puts the dungeons in DungeonItem order, the same order IsFightFirstDungeon sorts
            // into.
            mAdventureDungeonItems.Sort();
            mBoxDataList = new List<BoxData>();
        }
    }

    public SceneItem SceneItem
    {
        get { return mSceneItem; }
        set { mSceneItem = value; }
    }

    public List<AdventureDungeonItem> AdventureDungeonItems
    {
        get
        {
            return mAdventureDungeonItems;
        }
        set { mAdventureDungeonItems = value; }
    }

    public List<BoxData> BoxDataList
    {
        get
        {
            return mBoxDataList;
        }
        set { mBoxDataList = value; }
    }

    /// <summary>
    /// Linear scan returning the first dungeon whose Id matches, skipping null entries and entries
    /// without configuration; returns null when none matches. ScreenId and Type are not compared,
    /// so with duplicate Ids the earlier entry wins.
    /// </summary>
    public AdventureDungeonItem GetAdventureDungeonItem(int id)
    {
        AdventureDungeonItem item = null;
        for (int i = 0, iCount = mAdventureDungeonItems.Count; i < iCount; i++)
        {
            if (mAdventureDungeonItems[i] != null && mAdventureDungeonItems[i].DungeonItem != null && mAdventureDungeonItems[i].DungeonItem.Id == id)
            {
                item = mAdventureDungeonItems[i];
                break;
            }
        }
        return item;
    }


    [NoToLua]
    public bool IsAllDungeonPassed(EnumInfo.DungeonOpenStatus status = EnumInfo.DungeonOpenStatus.Passed)
    {
        if (mSceneItem == null || mAdventureDungeonItems == null || mAdventureDungeonItems.Count == 0)
        {
            return false;
        }

        foreach (AdventureDungeonItem item in mAdventureDungeonItems)
        {
            if (item.DungeonStatus != (int)status)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Sorts the shared list in place before reading element 0, so anyone holding the list sees its
    /// order change; the result is whether the lowest-ordered dungeon has status 1.
    /// </summary>
    public bool IsFightFirstDungeon()
    {
        if (mSceneItem == null || mAdventureDungeonItems == null || mAdventureDungeonItems.Count == 0)
        {
            return false;
        }

        mAdventureDungeonItems.Sort();

        if (mAdventureDungeonItems[0].DungeonStatus == 1) 
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Scenes order by their SceneItem comparison; a null other sorts first.
    /// </summary>
    public int CompareTo(AdventureSceneItem other)
    {
        if (other == null)
        {
            return 1;
        }

        return this.SceneItem.CompareTo(other.SceneItem);
    }

    public void Dispose()
    {

    }
}
