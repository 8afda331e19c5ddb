/*
 * Records what a finished battle gave the local player, mostly as differences from the player's
 * stored state: experience, gold, ship fame, level, star rating, three reward tables keyed by item
 * id, and per-fellow experience gains. UpdateResult fills everything: it calls Clean first, then
 * reads GameMgr's local player info so that each delta is the incoming value minus the stored one.
 * Item lists pass through RewardProcess.GetDiffRewardsForShow and are merged by item id, so
 * repeated ids add their counts into one VirtualItem. Clean disposes the held VirtualItems and
 * empties the collections for reuse, while Dispose also drops them; the lazy getters then recreate
 * empty ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class BattleResultData
{
    /// <summary>
    /// Starts as null and is created on first use through FellowExps.
    /// </summary>
    private List<ResultFellowItem> mFellowDeltaExps;
    private int mPreExp;
    private int mDeltaExp;// 经验值
    private int mDeltaGolds;//游戏币
    private int mDeltaLevel;
    private int mDeltaShipFame;
    private int mCurrentLevel;
    private int mStar;
    /// <summary>
    /// One VirtualItem per item id; a repeated id adds to that item's Count instead of adding a
    /// second entry.
    /// </summary>
    private Dictionary<int, VirtualItem> mRewards = new Dictionary<int, VirtualItem>();  //基础奖励道具
    private Dictionary<int, VirtualItem> mExtraRewards = new Dictionary<int, VirtualItem>();  //额外奖励道具
    private Dictionary<int, VirtualItem> mGalaDropRewards = new Dictionary<int, VirtualItem>();  //礼包奖励道具

    public BattleResultData()
    {

    }

    public int PreExp
    {
        get { return mPreExp; }
        set { mPreExp = value; }
    }

    public int DeltaExp
    {
        get{ return mDeltaExp;}
        set{mDeltaExp =value;}
    }

    public int DeltaGolds
    {
        get{return mDeltaGolds;}
        set{mDeltaGolds =value;}
    }

    public int DeltaShipFame
    {
        get{return mDeltaShipFame;}
        set{mDeltaShipFame = value;}
    }

    public int DeltaLevel
    {
        get { return mDeltaLevel;}
        set { mDeltaLevel = value;}
    }

    public int CurrentLevel
    {
        get { return mCurrentLevel; }
        set { mCurrentLevel = value; }
    }

    public int Star
    {
        get { return mStar; }
        set { mStar = value; }
    }

    //点击道具信息查看功能及数量统计相关
    public Dictionary<int, VirtualItem> Rewards
    {
        get
        {
            // The null check matters after Dispose, which sets the field to null; reading the
            // property then returns a new empty table.
            if (mRewards == null)
            {
                mRewards = new Dictionary<int, VirtualItem>();
            }
            return mRewards;
        }
    }

    public Dictionary<int, VirtualItem> GalaDropRewards
    {
        get
        {
            if (mGalaDropRewards == null)
            {
                mGalaDropRewards = new Dictionary<int, VirtualItem>();
            }
            return mGalaDropRewards;
        }
    }

    public Dictionary<int, VirtualItem> ExtraRewards
    {

        get
        {
            if (mExtraRewards == null)
            {
                mExtraRewards = new Dictionary<int, VirtualItem>();
            }
            return mExtraRewards;
        }
    }


    public List<ResultFellowItem> FellowExps
    {
        get
        {
            if (mFellowDeltaExps == null)
            {
                mFellowDeltaExps = new List<ResultFellowItem>();
            }
            return mFellowDeltaExps;
        }
    }

    public void Dispose()
    {
        // Clean runs first so that the held VirtualItems are disposed before the references to
        // their tables are dropped.
        Clean();
        mRewards = null;
        mExtraRewards = null;
        mFellowDeltaExps = null;
        mGalaDropRewards = null;
    }

    /// <summary>
    /// Null values in the tables are skipped rather than disposed, and the fellow list is only
    /// cleared because its entries are not disposed here.
    /// </summary>
    public void Clean()
    {
        if (mRewards != null)
        {
            foreach (KeyValuePair<int, VirtualItem> iter in mRewards)
            {
                if (iter.Value != null)
                {
                    iter.Value.Dispose();
                }
            }
            mRewards.Clear();
        }

        if (mExtraRewards != null)
        {
            foreach (KeyValuePair<int, VirtualItem> iter in mExtraRewards)
            {
                if (iter.Value != null)
                {
                    iter.Value.Dispose();
                }
            }
            mExtraRewards.Clear();
        }

        if (mGalaDropRewards != null)
        {
            foreach (var iter in mGalaDropRewards)
            {
                if (iter.Value != null)
                {
                    iter.Value.Dispose();
                }
            }
            mGalaDropRewards.Clear();
        }
        if (mFellowDeltaExps != null)
        {
            mFellowDeltaExps.Clear();
        }
    }

    public void UpdateResult(DungeonItem dungeon, int star, int lv, int exp, int gold, ProtoItemInfo[] items, ProtoFellowInfo[] fellows, int ship_coin = 0, ProtoItemInfo[] extraItems = null, ProtoItemInfo[] galaDropItems = null)
    {
        // Clearing first is required because the loops below add onto existing entries, so
        // leftovers from an earlier battle would inflate the counts.
        Clean();
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo; ;
        Star = star;
        CurrentLevel = lv; ;
        // Example: a new level of 12 with a stored level of 10 gives DeltaLevel 2.
        DeltaLevel = lv - info.Level;
        PreExp = info.CurrentExp;
        // Without a level gain this is new exp minus stored exp (300 to 450 gives 150); with a
        // gain it is the rest of the old bar plus the new exp (MaxExp 1000, current 800, exp 150
        // gives 350).
        DeltaExp = DeltaLevel <= 0 ? exp - info.CurrentExp : exp + (info.MaxExp - info.CurrentExp);
        DeltaGolds = gold - info.Gold;
        // A ship_coin of zero or less counts as not supplied, so the delta is 0 rather than the
        // negative of the stored fame.
        if (ship_coin > 0)
        {
            DeltaShipFame = ship_coin - info.ShipFame;
        }
        else
        {
            DeltaShipFame = 0;
        }
        //内容获取
        ProtoItemInfo[] tempItems = RewardProcess.GetDiffRewardsForShow(items, null, RewardFrom.Unknown);
        //刷新缓存
        for (int i = 0; i < tempItems.Length; i++)
        {
            // For a RiceBall dungeon not yet passed, the first-clear drop and, when this is the
            // scene's last dungeon, the first chest's first content are subtracted from the
            // matching item. Example: item 5 reported as 10 with a first drop of 3 of item 5 shows
            // 7.
            if (dungeon.Type == (int)DungeonType.RiceBall)
            {
                if (dungeon.HasPassed < 1)
                {
                    ItemData[] firstDrops = dungeon.FirstDropList;
                    if (firstDrops.Length > 0 && tempItems[i].item_id == firstDrops[0].ID)
                    {
                        tempItems[i].item_num -= firstDrops[0].Count;
                    }
                    SceneItem curInfo = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem;
                    if (curInfo != null)
                    {
                        if (dungeon.Id == curInfo.DungeonItems[curInfo.DungeonItems.Length - 1].Id)
                        {
                             if (curInfo.Chest.Count > 0)
                             {
                                 if (curInfo.Chest[0].BoxContent.Length > 0)
                                 {
                                     if (tempItems[i].item_id == curInfo.Chest[0].BoxContent[0].ID)
                                     {
                                         tempItems[i].item_num -= curInfo.Chest[0].BoxContent[0].Count;
                                     }
                                 }
                             }
                          }
                     }
                }
            }
            // Items left at zero or below by the subtraction above, or reported that way, are not
            // listed.
            if (tempItems[i].item_num > 0)
            {
                // Checking through the property makes sure the table exists before mRewards is
                // used directly below.
                if (Rewards.ContainsKey(tempItems[i].item_id))
                {
                    Rewards[tempItems[i].item_id].Count += tempItems[i].item_num;
                }
                else
                {
                    mRewards.Add(tempItems[i].item_id, VirtualItem.Creator(tempItems[i]));
                }
            }
        }

        // Extra and gift-pack items are optional; a null array leaves that table empty.
        if (extraItems != null)
        {
            ProtoItemInfo[] tempExtraItems = RewardProcess.GetDiffRewardsForShow(extraItems, null, RewardFrom.Unknown);
            for (int i = 0; i < tempExtraItems.Length; i++)
            {
                if (tempExtraItems[i].item_num > 0)
                {
                    if (ExtraRewards.ContainsKey(tempExtraItems[i].item_id))
                    {
                        mExtraRewards[tempExtraItems[i].item_id].Count += tempExtraItems[i].item_num;
                    }
                    else
                    {
                        mExtraRewards.Add(tempExtraItems[i].item_id, VirtualItem.Creator(tempExtraItems[i]));
                    }
                }
            }
        }

        if (galaDropItems != null)
        {
            ProtoItemInfo[] tempGalaDropItems = RewardProcess.GetDiffRewardsForShow(galaDropItems, null, RewardFrom.Unknown);
            for (int i = 0; i < tempGalaDropItems.Length; i++)
            {
                if (tempGalaDropItems[i].item_num > 0)
                {
                    if (GalaDropRewards.ContainsKey(tempGalaDropItems[i].item_id))
                    {
                        mGalaDropRewards[tempGalaDropItems[i].item_id].Count += tempGalaDropItems[i].item_num;
                    }
                    else
                    {
                        mGalaDropRewards.Add(tempGalaDropItems[i].item_id, VirtualItem.Creator(tempGalaDropItems[i]));
                    }
                }
            }
        }
        // fellows must be non-null; fellows not found in the inventory are skipped.
        for (int i = 0; i < fellows.Length; i++)
        {
            PlayerActor tempFellow = info.FellowInventory.GetFellow(fellows[i].fellow_id);
            if (tempFellow != null)
            {
                // Passes the stored level and exp, plus the gain worked out as reported exp minus
                // stored exp (for example 900 reported against 700 stored gives 200).
                FellowExps.Add(new ResultFellowItem(tempFellow.ID, tempFellow.Level, tempFellow.Exp, fellows[i].exp - tempFellow.Exp));
            }
        }
    }
}
