/*
 * Holds the local player's VIP state: price lists per purchase count loaded from the consume_vip
 * table, purchase counters checked against the current VipItem's limits, and a record of which VIP
 * levels the player has not yet viewed. The constructor calls SetVipData, which builds the current
 * VipItem, stores the local player and fills the cost lists once. Every cost getter then maps a
 * purchase count to an index in one of those lists. The Request methods send server calls through
 * GameMgr's rpc, or through ProtocolProxy for the VIP package, and share one IsRequesting flag
 * that blocks a second request until the matching callback clears it. Callbacks read a result code
 * at response[0] and a body at response[1] by position, copy the values onto the local player and
 * dispatch a CoreEvent. The recharge helpers pick a vip_charge row by credits or buy type and
 * start the channel's SDK payment with the order the server returns.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using System;

public class VipData
{
    /// <summary>
    /// Cached highest key of role_vip_level. A value of 0 means it has not been computed, so
    /// MaxVipLevel scans the table again on every read while it stays 0.
    /// </summary>
    private int mMaxVipLevel = 0;

    public VipData()
    {
        // The cost lists start empty, so this first call always gets past SetVipData's early
        // return and stores the player reference that ConfigNoSeeVipList, RemoveNoSeeVip and the
        // callbacks dereference.
        SetVipData();
    }

    /// <summary>
    /// Type codes accepted by isOutOfConsumeCnt; each one selects a local counter and the matching
    /// allowance on CurVipItem.
    /// </summary>
    public const int CONSUME_ID_STAMINA = 1;
    public const int CONSUME_ID_ARENACNT = 2;    
    public const int CONSUME_ID_GOLD = 3;
    public const int CONSUME_ID_ELITEFRESH = 4;
    public const int CONSUME_ID_ENERGY = 5;

    /// <summary>
    /// Set in SetVipData from each consume_vip row in turn, so when there are several rows the
    /// value from the last row enumerated is the one kept.
    /// </summary>
    public int DrawCardTicketCost 
    { 
        get; 
        private set; 
    }
    /// <summary>
    /// 客户端是否已经达到消耗次数了
    /// </summary>
    /// <returns></returns>
    public bool isOutOfConsumeCnt(int type)
    {
        // Returns true while the chosen counter is still below the current VIP item's allowance.
        // It returns false once the counter reaches the allowance, and also for any type code not
        // in the switch. Example: a stamina allowance of 5 with mStaminaBuyCnt 3 gives true, and
        // with 5 gives false.
        bool ret = false;
        switch(type)
        {
            case CONSUME_ID_STAMINA:
                // Reading CurVipItem may first run SetInfo on the item; see that property's
                // getter.
                if (mStaminaBuyCnt < CurVipItem.BuyStaminaCnt)
                    ret = true;
                break;
            case CONSUME_ID_ARENACNT:
                if (mArenaBuyCnt < CurVipItem.BuyArenaCnt)
                    ret = true;
                break;
            case CONSUME_ID_GOLD:
                if (mGoldBuyCnt < CurVipItem.BuyGoldCnt)
                    ret = true;
                break;
            case CONSUME_ID_ELITEFRESH:
                if (mEleteBuyCnt < CurVipItem.RefreshEliteCnt)
                    ret = true;
                break;
            case CONSUME_ID_ENERGY:
                if (mEnergyBuyCnt < CurVipItem.BuyEnergyCnt)
                    ret = true;
                break;
        }
        return ret;
    }

    #region requesting

    /// <summary>
    /// One flag shared by every Request method in this class. It is set before the server call and
    /// cleared first thing in each callback, so at most one of these requests is outstanding. Until
    /// a callback runs, later requests return without sending anything.
    /// </summary>
    private bool mbRequesting = false;

    public bool IsRequesting
    {
        get
        {
            return mbRequesting;
        }
        set
        {
            mbRequesting = value;
        }
    }

    #endregion

    #region count

    /// <summary>
    /// Counters compared by isOutOfConsumeCnt and RequestBuyEliteCnt. Of the callbacks here, only
    /// OnRequestBuyEliteCnt writes one of them; the stamina, energy and gold buy counts from the
    /// server are written to LocalPlayerInfo instead.
    /// </summary>
    private int mStaminaBuyCnt; // 购买体力次数
    private int mArenaBuyCnt;// 购买竞技场次数
    private int mGoldBuyCnt;// 购买金币次数
    private int mEleteBuyCnt;//刷新精英副本次数
    private int mEnergyBuyCnt;//购买精力次数
    private int mSignBuyCnt;// 购买签到次数
    /// <summary>
    /// Written by the energy and gold buy callbacks from element 3 of their response bodies.
    /// </summary>
    private int mGoldCritical;//金币暴击

    public int StaminaBuyCnt
    {
        get { return mStaminaBuyCnt; }
        set { mStaminaBuyCnt = value; }
    }

    public int ArenaBuyCnt
    {
        get { return mArenaBuyCnt; }
        set { mArenaBuyCnt = value; }
    }

    public int GoldBuyCnt
    {
        get { return mGoldBuyCnt; }
        set { mGoldBuyCnt = value; }
    }

    public int EleteBuyCnt
    {
        get
        {
            return mEleteBuyCnt;
        }
        set
        {
            mEleteBuyCnt = value;
        }
    }

    public int EnergyBuyCnt
    {
        get
        {
            return mEnergyBuyCnt;
        }
        set
        {
            mEnergyBuyCnt = value;
        }
    }

    public int SignBuyCnt
    {
        get { return mSignBuyCnt; }
        set { mSignBuyCnt = value; }
    }

    public int GoldCritical
    {
        get
        {
            return mGoldCritical;
        }
        set
        {
            mGoldCritical = value;
        }
    }

    #endregion

    #region cost

    /// <summary>
    /// Price tables per purchase count. SetVipData appends one entry per consume_vip row to each
    /// list it loads, so index n is what the getters return for a consumeCnt of n.
    /// </summary>
    private List<int> mBuyStaminaCost = new List<int>();
    private List<int> mBuyArenaCntCost = new List<int>();
    private List<int> mBuyGoldCost = new List<int>();
    private List<int> mFreshEliteCost = new List<int>();
    private List<int> mBuyEnergyCost = new List<int>();
    private List<int> mSignAgainCost = new List<int>();
    private List<int> mArenaRematchCost = new List<int>();
    private List<int> mGlobalRankBuyTicketsCost = new List<int>();

    private List<int> mBuyExpeditionShipRepairCntCost = new List<int>();
    private List<int> mExpeditionResetCntCost = new List<int>();
    private List<int> mBuyFreightRobCntCost = new List<int>();
    private List<int> mBuyFreightAccelerateCntCost = new List<int>();
    private List<int> mAllianceNormalSceneChallegeBuy = new List<int>();
    private List<int> mBuyMagicClashCntCost = new List<int>();
    private List<int> mBuyGoldClashCntCost = new List<int>();
    private List<int> mBuyLuckyRouletteRefreshCntCost = new List<int>();
    private List<int> mBuyBossRebirthCost = new List<int>();
    private List<int> mExploreCost = new List<int>();

    public List<int> StaminaCost
    {
        get
        {
            // Returns the list object itself, so changes a caller makes to it change the prices
            // GetStaminaCost returns.
            return mBuyStaminaCost;
        }
    }

    public int GetStaminaCost(int consumeCnt)
    {
        // Clamps to the last price once consumeCnt reaches the list length, so extra purchases
        // keep the final price; a negative count also falls to the last entry. Example with [10,
        // 20, 50]: 1 gives 20 and 7 gives 50. An empty list makes the indexer throw
        // ArgumentOutOfRangeException.
        if (consumeCnt >= 0 && mBuyStaminaCost.Count > consumeCnt)
            return mBuyStaminaCost[consumeCnt];
        else
            return mBuyStaminaCost[mBuyStaminaCost.Count - 1];
    }

    public List<int> ArenaCntCost
    {
        get
        {
            return mBuyArenaCntCost;
        }
    }

    public int GetArenaCntCost(int consumeCnt)
    {
        // Counts at or past the end clamp to the last price as in GetStaminaCost, but a negative
        // count fails both tests, logs an error and returns 0. Example with [10, 20, 50]: 2 gives
        // 50, 9 gives 50 and -1 gives 0. With an empty list any count of 0 or more reaches the
        // second branch and indexes -1, which throws.
        if (consumeCnt >= 0 && mBuyArenaCntCost.Count > consumeCnt)
            return mBuyArenaCntCost[consumeCnt];
        if (consumeCnt >= mBuyArenaCntCost.Count)
            return mBuyArenaCntCost[mBuyArenaCntCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    /// <summary>
    /// 幸运轮盘花费
    /// </summary>
    public List<int> LuckyRouletteRefreshCntCost
    {
        get
        {
            return mBuyLuckyRouletteRefreshCntCost;
        }
    }

    /// <summary>
    /// 幸运轮盘花费
    /// </summary>
    public int GetLuckyRouletteRefreshCntCost(int consumeCnt)
    {
        // Same rule as GetArenaCntCost, applied to the roulette refresh list: clamp to the last
        // entry when the count runs past the end, and return 0 for a negative count.
        if (consumeCnt >= 0 && mBuyLuckyRouletteRefreshCntCost.Count > consumeCnt)
            return mBuyLuckyRouletteRefreshCntCost[consumeCnt];
        if (consumeCnt >= mBuyLuckyRouletteRefreshCntCost.Count)
            return mBuyLuckyRouletteRefreshCntCost[mBuyLuckyRouletteRefreshCntCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }
    /// <summary>
    /// 斗魔会消耗
    /// </summary>
    public int GetBuyMagicClashCntCost(int consumeCnt)
    {
        // Same clamp-or-zero lookup as GetArenaCntCost, over the magic clash list.
        if (consumeCnt >= 0 && mBuyMagicClashCntCost.Count > consumeCnt)
            return mBuyMagicClashCntCost[consumeCnt];
        if (consumeCnt >= mBuyMagicClashCntCost.Count)
            return mBuyMagicClashCntCost[mBuyMagicClashCntCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }
    /// <summary>
    /// 征途消耗
    /// </summary>
    public int GetBuyGoldClashCntCost(int consumeCnt)
    {
        // Same clamp-or-zero lookup as GetArenaCntCost, over the gold clash list.
        if (consumeCnt >= 0 && mBuyGoldClashCntCost.Count > consumeCnt)
            return mBuyGoldClashCntCost[consumeCnt];
        if (consumeCnt >= mBuyGoldClashCntCost.Count)
            return mBuyGoldClashCntCost[mBuyGoldClashCntCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    /// <summary>
    /// 远征修理船只消耗
    /// </summary>
    public int GetBuyExpeditionRepairShipCntCost(int consumeCnt)
    {
        // Same clamp-or-zero lookup as GetArenaCntCost, over the ship repair list filled from
        // YuanzhengReviveTimes.
        if (consumeCnt >= 0 && mBuyExpeditionShipRepairCntCost.Count > consumeCnt)
            return mBuyExpeditionShipRepairCntCost[consumeCnt];
        if (consumeCnt >= mBuyExpeditionShipRepairCntCost.Count)
            return mBuyExpeditionShipRepairCntCost[mBuyExpeditionShipRepairCntCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    public int GetExpeditionSceneResetCost(int consumeCnt)
    {
        // Same clamp-or-zero lookup as GetArenaCntCost, over the expedition reset list filled from
        // YuanzhengResetTimes.
        if (consumeCnt >= 0 && mExpeditionResetCntCost.Count > consumeCnt)
            return mExpeditionResetCntCost[consumeCnt];
        if (consumeCnt >= mExpeditionResetCntCost.Count)
            return mExpeditionResetCntCost[mExpeditionResetCntCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    /// <summary>
    /// 货船劫掠消耗
    /// </summary>
    public int GetBuyFreightRobCost(int consumeCnt)
    {
        // Same clamp-or-zero lookup as GetArenaCntCost, over the freight rob list.
        if (consumeCnt >= 0 && mBuyFreightRobCntCost.Count > consumeCnt)
            return mBuyFreightRobCntCost[consumeCnt];
        if (consumeCnt >= mBuyFreightRobCntCost.Count)
            return mBuyFreightRobCntCost[mBuyFreightRobCntCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    /// <summary>
    /// 货船运输消耗
    /// </summary>
    public int GetBuyFreightAccelerateCost(int consumeCnt)
    {
        // Same clamp-or-zero lookup as GetArenaCntCost, over the freight speed-up list.
        if (consumeCnt >= 0 && mBuyFreightAccelerateCntCost.Count > consumeCnt)
            return mBuyFreightAccelerateCntCost[consumeCnt];
        if (consumeCnt >= mBuyFreightAccelerateCntCost.Count)
            return mBuyFreightAccelerateCntCost[mBuyFreightAccelerateCntCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    public int GetAllianceNormalSceneChallegeBuy(int consumeCnt)
    {
        if (consumeCnt >= 0 && mGlobalRankBuyTicketsCost.Count > consumeCnt)
            return mAllianceNormalSceneChallegeBuy[consumeCnt];
        // A count at or past the end of the alliance list returns that list's last entry.
        if (consumeCnt >= mAllianceNormalSceneChallegeBuy.Count)
            return mAllianceNormalSceneChallegeBuy[mAllianceNormalSceneChallegeBuy.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    public int GetBossRebirthCost(int consumeCnt)
    {
        // Same clamp-or-zero lookup as GetArenaCntCost, over the boss rebirth list.
        if (consumeCnt >= 0 && mBuyBossRebirthCost.Count > consumeCnt)
            return mBuyBossRebirthCost[consumeCnt];
        if (consumeCnt >= mBuyBossRebirthCost.Count)
            return mBuyBossRebirthCost[mBuyBossRebirthCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    public int GetExploreCost(int consumeCnt)
    {
        // Same clamp-or-zero lookup as GetArenaCntCost, over the explore list.
        if (consumeCnt >= 0 && mExploreCost.Count > consumeCnt)
            return mExploreCost[consumeCnt];
        if (consumeCnt >= mExploreCost.Count)
            return mExploreCost[mExploreCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    public int GetGlobalRankCntCost(int consumeCnt)
    {
        // Same clamp-or-zero lookup as GetArenaCntCost, over the global rank ticket list.
        if (consumeCnt >= 0 && mGlobalRankBuyTicketsCost.Count > consumeCnt)
            return mGlobalRankBuyTicketsCost[consumeCnt];
        if (consumeCnt >= mGlobalRankBuyTicketsCost.Count)
            return mGlobalRankBuyTicketsCost[mGlobalRankBuyTicketsCost.Count - 1];
        Log.e("array index out of range.");
        return 0;
    }

    public List<int> GoldCost
    {
        get
        {
            return mBuyGoldCost;
        }
    }

    public int GetBuyGoldCCost(int consumeCnt)
    {
        // Clamps like GetStaminaCost, so a count past the end or a negative count returns the
        // final gold price.
        if (consumeCnt >= 0 && mBuyGoldCost.Count > consumeCnt)
            return mBuyGoldCost[consumeCnt];
        return mBuyGoldCost[mBuyGoldCost.Count - 1];
    }


    /// <summary>
    /// 购买精力花费
    /// </summary>
    public int GetBuyEnergyCost(int consumeCnt)
    {
        // Clamps to the last energy price. GetEnergeCost reads the same list without clamping:
        // with [5, 10] and a count of 2, this method gives 10 and that one gives 0.
        if (consumeCnt >= 0 && mBuyEnergyCost.Count > consumeCnt)
            return mBuyEnergyCost[consumeCnt];
        return mBuyEnergyCost[mBuyEnergyCost.Count - 1];
    }


    public List<int> FreshEliteCost
    {
        get
        {
            return mFreshEliteCost;
        }
    }

    public int GetFreshEliteCost(int consumeCnt)
    {
        // No clamping here: any count outside the list logs an error and gives 0.
        if (consumeCnt >= 0 && mFreshEliteCost.Count > consumeCnt)
            return mFreshEliteCost[consumeCnt];
        else
        {
            Log.e("array index out of range.");
            return 0;
        }
    }

    public List<int> EnergeCost()
    {
        return mBuyEnergyCost;
    }

    public int GetEnergeCost(int consumeCnt)
    {
        // Out-of-range counts log and give 0, unlike GetBuyEnergyCost.
        if (consumeCnt >= 0 && mBuyEnergyCost.Count > consumeCnt)
            return mBuyEnergyCost[consumeCnt];
        else
        {
            Log.e("array index out of range.");
            return 0;
        }
    }

    public List<int> SignAgainCost()
    {
        return mSignAgainCost;
    }

    public int GetSignAgainCost(int consumeCnt)
    {
        // Out-of-range counts log and give 0.
        if (consumeCnt >= 0 && mSignAgainCost.Count > consumeCnt)
            return mSignAgainCost[consumeCnt];
        else
        {
            Log.e("array index out of range.");
            return 0;
        }
    }

    public int GetArenaRematchCost(int consumeCnt)
    {
        // The first RefreshArena rematches allowed by the current VIP item cost nothing. Later
        // rematches are priced from mArenaRematchCost, offset so that the first paid rematch reads
        // index 0. Example: RefreshArena 3 and consumeCnt 4 give offset 1 and
        // mArenaRematchCost[1], while consumeCnt 2 gives 0. An offset past the end of the list
        // logs and gives 0 rather than clamping.
        if (consumeCnt >= CurVipItem.RefreshArena)
        {
            int cntOffset = consumeCnt - CurVipItem.RefreshArena;
            if (cntOffset >= 0 && mArenaRematchCost.Count > cntOffset)
                return mArenaRematchCost[cntOffset];
            else
            {
                Log.e("array index out of range.");
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    #endregion

    private VipItem mCurVipItem;// 当前vipitem，表示玩家所当前的vip状态
    public VipItem CurVipItem
    {
        get
        {
            // Runs SetInfo on reads while IsGetInfo is false, so the item's details load on first
            // use. The setter stores the item as given and leaves this loading to the next read.
            if (!mCurVipItem.IsGetInfo)
                mCurVipItem.SetInfo();
            return mCurVipItem;
        }
        set { mCurVipItem = value; }
    }
    public int MaxVipLevel
    {
        get
        {
            // Scans all keys of role_vip_level and keeps the largest. Example: keys 0 to 15 cache
            // 15. If the table is missing, nothing is cached and the next read tries again.
            if (mMaxVipLevel == 0)
            {
                Dictionary<int, TableBase> vipTable = DataTableMgr.Instance.GetTableByName("role_vip_level");
                if (vipTable != null)
                {
                    foreach (int key in vipTable.Keys)
                    {
                        if (mMaxVipLevel < key)
                            mMaxVipLevel = key;
                    }
                }
            }
            return mMaxVipLevel;
        }
    }

    public List<int> NoSeeVipList
    {
        get
        {
            // Rebuilt from PlayerPrefs on every read, so each read replaces the list's previous
            // contents.
            ConfigNoSeeVipList();
            return mNoSeeVipList;
        }
    }

    public int NewNoSeeVipLevel
    {
        get
        {
            // The highest level not yet viewed, which comes from re-reading PlayerPrefs through
            // NoSeeVipList.
            return Mathf.Max(NoSeeVipList.ToArray());
        }
    }


    List<int> mNoSeeVipList; // 存储玩家从本地运行时没有进过的vip字典
    private LocalPlayerInfoData player;
    public void ConfigNoSeeVipList()
    {
        // 查找玩家从上次查看这一级vip后，再到这一级的过程中(分多次)升到的vip级别
        if (mNoSeeVipList == null)
            mNoSeeVipList = new List<int>();
        else
            mNoSeeVipList.Clear();

        // Checks levels 0 through player.VIPLv inclusive. A level counts as not viewed while its
        // PlayerPrefs key is missing or 0; RemoveNoSeeVip writes 1 to mark it viewed. The key
        // joins the character id, the text vipLevel and the level, so Cid 1001 and level 3 give
        // 1001vipLevel3 and each character keeps its own flags.
        int Cid = player.Cid;
        for (int i = 0;i < player.VIPLv+1;++i)
        {
            if (PlayerPrefs.GetInt(Cid + "vipLevel" + i,0) == 0)
                mNoSeeVipList.Add(i);
        }
    }

    List<int> mTempNoSeeVipList; // 是vip才会生成这个值
    public List<int> TempNoSeeVipList
    {
        get
        {
            if (mTempNoSeeVipList == null)
                mTempNoSeeVipList = new List<int>();
            return mTempNoSeeVipList;
        }
    }

    public VipItem GetVipItem(int id)
    {
        VipItem retVipItem;
        // On a cache miss this creates and stores a VipItem and returns it without calling
        // SetInfo. Only a later call with the same id runs SetInfo, and only while IsGetInfo is
        // false.
        if (!mDictVipItems.ContainsKey(id))
        {
            retVipItem = new VipItem(id);
            mDictVipItems.Add(id, retVipItem);
            return retVipItem;
        }

        VipItem ret = null;
        if (mDictVipItems.TryGetValue(id, out ret))
        {
            if (!ret.IsGetInfo)
                ret.SetInfo();
            return ret;
        }
        return null;
    }

    public void SetVipData()
    {
        // Replaced on every call so the current item follows the player's present VIP level, even
        // when the cost lists below are already loaded.
        mCurVipItem = new VipItem(GameMgr.Instance.LocalPlayerInfo.VIPLv);
        // The cost lists are loaded only once, and a non-empty stamina list marks them as loaded.
        // If consume_vip is missing the lists stay empty, so a later call tries again.
        if (mBuyStaminaCost.Count > 0)
            return;
        player = GameMgr.Instance.LocalPlayerInfo;
        Dictionary<int, TableBase> consumeVip = DataTableMgr.Instance.GetTableByName("consume_vip");
        if (consumeVip == null)
        {
            return;
        }
        // Each row appends one value to every list it feeds, keeping those lists the same length
        // and aligned by index in enumeration order. A row whose ConsumeVipTable lookup returns
        // null adds to no list, so later rows move down one index.
        foreach (KeyValuePair<int, TableBase> kvp in consumeVip)
        {
            ConsumeVipTable consumeVipTable = DataTableMgr.Instance.GetConsumeVipTable(kvp.Key);
            if (consumeVipTable != null)
            {
                mBuyStaminaCost.Add(consumeVipTable.BuyStamina);
                mBuyArenaCntCost.Add(consumeVipTable.BuyArena);
                mBuyGoldCost.Add(consumeVipTable.BuyGolds);
                mFreshEliteCost.Add(consumeVipTable.RefreshElite);
                mBuyEnergyCost.Add(consumeVipTable.BuyEnergy);
                mArenaRematchCost.Add(consumeVipTable.Rematch);
                mGlobalRankBuyTicketsCost.Add(consumeVipTable.GlobalRankBuyTickets);
                mBuyExpeditionShipRepairCntCost.Add(consumeVipTable.YuanzhengReviveTimes);
                mExpeditionResetCntCost.Add(consumeVipTable.YuanzhengResetTimes);
                mBuyFreightRobCntCost.Add(consumeVipTable.FreightFightTimes);
                mBuyFreightAccelerateCntCost.Add(consumeVipTable.FreightSpeedUpTimes);
                mAllianceNormalSceneChallegeBuy.Add(consumeVipTable.AllianceNormalSceneChallengeBuy);
                mBuyMagicClashCntCost.Add(consumeVipTable.BuyMagicClashCost);
                mBuyGoldClashCntCost.Add(consumeVipTable.BuyGoldClashCost);
                mBuyBossRebirthCost.Add(consumeVipTable.BossRebirthCost);
                mExploreCost.Add(consumeVipTable.ExploreCost);
                DrawCardTicketCost = consumeVipTable.DrawCardTicketCost;
            }
        }
    }

    private void print()
    {
        Log.d("**************************************");
        // Debug dump that logs, for each index of the stamina list, the entries of the other
        // listed cost lists at that index.
        for (int i = 0; i < mBuyStaminaCost.Count; i++)
        {
            Log.d("----------------------------------------");
            Log.d("mBuyArenaCntCost" + mBuyArenaCntCost[i]);
            Log.d("mBuyEnergeCost" + mBuyEnergyCost[i]);
            Log.d("mBuyGoldCost" + mBuyGoldCost[i]);
            Log.d("mBuyStaminaCost" + mBuyStaminaCost[i]);
            Log.d("mFreshEliteCost" + mFreshEliteCost[i]);
            Log.d("mSignAgainCost" + mSignAgainCost[i]);
            Log.d("mSignAgainCost" + mArenaRematchCost[i]);
            Log.d("----------------------------------------");
        }

    }

    public void RemoveNoSeeVip(int vipLevel)
    {
        // Only a level still present in mNoSeeVipList gets its PlayerPrefs flag set to 1, and
        // NoSeeVipList must have been read for the list to hold it. The temp list loses the level
        // independently and never touches PlayerPrefs.
        if (mNoSeeVipList != null && mNoSeeVipList.Contains(vipLevel))
        {
            mNoSeeVipList.Remove(vipLevel);
            PlayerPrefs.SetInt(player.Cid + "vipLevel" + vipLevel, 1);
        }
        if (mTempNoSeeVipList != null && mTempNoSeeVipList.Contains(vipLevel))
        {
            mTempNoSeeVipList.Remove(vipLevel);
        }
    }




    public void AddTempNoSeeVip(int vipLevel)
    {
        if (mTempNoSeeVipList == null)
            mTempNoSeeVipList = new List<int>();
        // Duplicates are ignored, so each level appears at most once.
        if (!mTempNoSeeVipList.Contains(vipLevel))
            mTempNoSeeVipList.Add(vipLevel);
    }

    #region vip tiptool dic

    /// <summary>
    /// Cache of VipItem objects for GetVipItem, keyed by id; this class only adds entries and never
    /// removes them.
    /// </summary>
    private Dictionary<int, VipItem> mDictVipItems = new Dictionary<int, VipItem>();

    #endregion

    #region BuyStamina

    public void RequestBuyStamina()
    {
        // When another request is pending this returns without sending, and the caller gets no
        // signal that nothing was sent.
        if (IsRequesting)
            return;
        IsRequesting = true;

        GameMgr.Instance.rpc.DesCall("buy_stamina", new object[0], OnRequestBuyStamina);
    }

    private void OnRequestBuyStamina(JSONObject response)
    {
        IsRequesting = false;

        // response[0] is the result code, where 0 means success. response[1] is the body, read by
        // position as stamina, buy count and credit. On failure no event is sent; only
        // IsRequesting is cleared.
        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject resBody = response[1];
            player.CurrentStamina = (int)resBody[0].n;//Stamina

            int iTmp1 = (int)resBody[1].n;//buy_cnt
            // The buy count goes to LocalPlayerInfo, not to this class's StaminaBuyCnt.
            GameMgr.Instance.LocalPlayerInfo.StaminaBuyCnt = iTmp1;
            iTmp1 = (int)resBody[2].n;//credit            
            player.Credit = iTmp1;
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BUY_STAMINA_SUCCESS, result));
        }
    }

    #endregion

    #region BuyEnergy

    public void RequestBuyEnergy()
    {
        if (IsRequesting)
            return;
        IsRequesting = true;

        GameMgr.Instance.rpc.DesCall("buy_energy", new object[0], OnRequestBuyEnergy);
    }

    private void OnRequestBuyEnergy(JSONObject response)
    {
        IsRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {
            // Body positions here are buy count, energy, credit and gold critical, an order
            // different from the stamina reply.
            JSONObject resBody = response[1];
            int iTmp1 = (int)resBody[0].n;//buy_cnt
            GameMgr.Instance.LocalPlayerInfo.EnergyBuyCnt = iTmp1;
            iTmp1 = (int)resBody[1].n;//energe
            player.Energy = iTmp1;
            iTmp1 = (int)resBody[2].n;//credit            
            player.Credit = iTmp1;
            GoldCritical = (int)resBody[3].n;//goldCritical
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BUY_ENERGY_SUCCESS, result));
        }
    }

    #endregion

    #region BuyGold

    public void RequestBuyGold()
    {
        if (IsRequesting)
            return;
        IsRequesting = true;

        GameMgr.Instance.rpc.DesCall("buy_golds", new object[0], OnRequestBuyGold);
    }

    public void RequestBuyDrawCardTicket(int num)
    {
        if (IsRequesting)
            return;
        IsRequesting = true;

        // num is the only argument sent; OnRequestBuyDrawCardTicket reads the reply.
        GameMgr.Instance.rpc.DesCall("buy_drawcard_tickets", new object[] { num }, OnRequestBuyDrawCardTicket);
    }

    private void OnRequestBuyGold(JSONObject response)
    {
        IsRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {
            // Body positions are 0 buy count, 1 gold, 2 credit and 3 gold critical. They are read
            // out of order, but each one goes to its own field.
            JSONObject resBody = response[1];
            player.Gold = (int)resBody[1].n;//gold
            int iTmp1 = (int)resBody[0].n;//buy_cnt
            GameMgr.Instance.LocalPlayerInfo.GoldBuyCnt = iTmp1;

            iTmp1 = (int)resBody[3].n;//goldCritical
            GoldCritical = iTmp1;

            iTmp1 = (int)resBody[2].n;//credit            
            player.Credit = iTmp1;
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BUY_GOLD_SUCCESS, result));
        }
    }

    private void OnRequestBuyDrawCardTicket(JSONObject response)
    {
        IsRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject resBody = response[1];
            // Sets the stack of item 38 to the count in body element 1, replacing the old count
            // rather than adding to it, and uses that item's type from the item table.
            player.Inventory.SetItem(38, DataTableMgr.Instance.GetItemTable(38).ItemType, (int)resBody[1].n);
            int iTmp1 = (int)resBody[2].n;//credit            
            player.Credit = iTmp1;
            EventMgr.Instance.DispatchEvent(new CoreEvent(EnumEventId.EID_RECEIVE_BUY_TICKET, result));
        }
    }

    #endregion

    #region BuyEliteCnt

    public void RequestBuyEliteCnt()
    {
        if (IsRequesting)
            return;

        // This check runs before the flag is set, so a refused request leaves IsRequesting false.
        // At the limit a localized message is shown and nothing is sent.
        if (mEleteBuyCnt >= CurVipItem.RefreshEliteCnt)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_BUY_TIME"));
            return;
        }
        // The server call needs the current scene's type, its id and its current dungeon's id; if
        // there is no current scene, the method logs and returns.
        SceneItem curSceneItem = player.SceneMgr.CurSceneItem;
        if (curSceneItem == null)
        {
            Log.e("null sceneItem");
            return;
        }
        int curSceneId = curSceneItem.Id;
        int curSceneType = curSceneItem.Type;
        int curDungeonId = curSceneItem.CurrentDungeon.Id;
        IsRequesting = true;
        GameMgr.Instance.rpc.DesCall("buy_elite_cnt", new object[] { curSceneType, curSceneId, curDungeonId }, OnRequestBuyEliteCnt);
    }


    private void OnRequestBuyEliteCnt(JSONObject response)
    {
        IsRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {
            // On success the body holds the new elite count and credit. The current dungeon's
            // Rushed is reset to 0 and its PurchaseNumber goes up by one, both read through
            // LocalPlayerInfo's scene when the reply arrives.
            JSONObject resBody = response[1];
            EleteBuyCnt = (int)resBody[0].n;
            player.Credit = (int)resBody[1].n;
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon.Rushed = 0;
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon.PurchaseNumber += 1;
        }
        // Sent for both success and failure with the result code, unlike the stamina, energy and
        // gold callbacks.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventIdDefines.EID_BUY_ELITE_FREASH_CNT, result));
    }



    #endregion


    #region BuyVipPackage


    /// <summary>
    /// The From value of the latest package request. Both reply handlers send it back as the event
    /// argument.
    /// </summary>
    int mBuyVIPBagFrom = 0;
    public int RequestBuyVipPackage(int boxId, int From)
    {
        // Returns 1 without sending while a request is pending and 0 once the call is made; the
        // return value says nothing about the purchase itself.
        if (IsRequesting)
            return 1;//忙碌状态
        IsRequesting = true;
        mBuyVIPBagFrom = From;

        // The flag picks the transport: a typed ProtoGsBuy7DaysItem reply handled by
        // OnRequestBuyVipPackage, or a positional JSON reply handled by
        // OnRequestRequestBuyVipPackage.
        if (RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            ProtocolProxy.Request<ProtoGsBuy7DaysItem>("buy_vip_package", boxId,
                (response) => OnRequestBuyVipPackage(response));
        }
        else
        {
            GameMgr.Instance.rpc.DesCall("buy_vip_package", boxId,
                OnRequestRequestBuyVipPackage);
        }
        return 0;
    }

    private void OnRequestBuyVipPackage(ProtoGsBuy7DaysItem response)
    {
        IsRequesting = false;

        // On success the items go through RewardProcess with the source VipGift, and credit is
        // taken from response.money. The event is sent whatever the result.
        if (response.Result == 0)
        {
            RewardProcess.ProcessReward(RewardFrom.VipGift, response.items);

            GameMgr.Instance.LocalPlayerInfo.Credit = response.money;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventIdDefines.EID_RETURN_BUY_VIP_PACKAGE, mBuyVIPBagFrom));
    }

    private void OnRequestRequestBuyVipPackage(JSONObject response)
    {
        IsRequesting = false;

        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject resBody = response[1];
            int i;
            int length;

            // resBody[0] holds three arrays read by position: [0] plain items as id, type and
            // count triples, [1] equipment entries and [2] gem entries. resBody[1] is the new
            // credit.
            JSONObject itemJsonArray = resBody[0][0];
            length = itemJsonArray.Count;

            for (i = 0; i < length; i++)
            {
                int iItemId = (int)itemJsonArray[i][0].n;
                int iItemType = (int)itemJsonArray[i][1].n;
                int iItemNum = (int)itemJsonArray[i][2].n;
                // Each triple becomes a VirtualItem and is passed to UIUtility.ReceiveReward one
                // at a time.
                VirtualItem item = VirtualItem.Creator(iItemType, iItemId, iItemNum);
                UIUtility.ReceiveReward(item);
            }


            JSONObject equipItemJsonArray = resBody[0][1];
            if (equipItemJsonArray != null)
            {
                length = equipItemJsonArray.Count;
                for (i = 0; i < length; i++)
                {
                    EquipItemNew equipItem = new EquipItemNew((int)equipItemJsonArray[i][1].n, (long)(int)equipItemJsonArray[i][0].n,1);
                    equipItem.Count = 1;
                    // Element 0 of each equipment entry is passed to AddEquipItem as its first
                    // argument, and element 1 as its second.
                    GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(equipItemJsonArray[i][0].n, (int)equipItemJsonArray[i][1].n);
                }
            }


            JSONObject gemItemJsonArray = resBody[0][2];
            if (gemItemJsonArray != null)
            {
                length = gemItemJsonArray.Count;
                for (int j = 0; j < length; j++)
                {
                    // Each gem entry builds a GemItem from element 1, 0 and element 0 as a long,
                    // with Count 1, and adds it through GemMgr with false as the second argument.
                    GemItem gemItem = new GemItem((int)gemItemJsonArray[j][1].n, 0, (long)gemItemJsonArray[j][0].n);
                    gemItem.Count = 1;
                    GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gemItem, false);
                }
            }

            player.Credit = (int)resBody[1].n;

        }
        // Sent whether or not the purchase succeeded.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventIdDefines.EID_RETURN_BUY_VIP_PACKAGE, mBuyVIPBagFrom));
    }


    #endregion

    #region BuyRecharge

    /// <summary>
    /// Flag from the latest RequestBuyRecharge; it is passed on to alrelixSDKPay when TpSdk is the
    /// channel.
    /// </summary>
    public int AlrelixFlag;
    /// <summary>
    /// Recharge id of the pending order. OnRequestBuyRecharge reads it to find card and package
    /// entries and to start the SDK payment.
    /// </summary>
    private int mRechargeID;

    /// <summary>
    /// 通过获得钻石数量获得商店对应id
    /// </summary>
    /// <param name="creditNum"></param>
    /// <returns></returns>
    public int GetShopItemIdByDiamondNum(int creditNum)
    {
        int result = 0;
        // Takes the first sorted double-charge table whose BaseCredits equals creditNum. If the
        // player's VIPPayList already holds that id, the id is mapped through GetChargeId. Returns
        // 0 when no row matches.
        List<VipChargeTable> doubleItemInfoList = GameMgr.Instance.LocalPlayerInfo.VipChargeInfo.GetSortedDoubleChargeTables();
        for (int i = 0; i < doubleItemInfoList.Count; i++)
        {
            if (doubleItemInfoList[i].BaseCredits == creditNum)
            {
                result = doubleItemInfoList[i].id;
                if (GameMgr.Instance.LocalPlayerInfo.VIPPayList.Contains(result))
                {
                    result = GameMgr.Instance.LocalPlayerInfo.VipChargeInfo.GetChargeId(result);
                }
                return result;
            }
        }
        return 0;
    }


    public int GetRechargePrice(int buyRecharge)
    {
        // Returns 0 when the id has no vip_charge row.
        VipChargeTable vipChargeTable = DataTableMgr.Instance.GetVipChargeTable(buyRecharge);
        if (vipChargeTable != null)
        {
            return vipChargeTable.Price;
        }
        return 0;
    }

    /// <summary>
    /// 获得钻石数量对应的商品id
    /// </summary>
    /// <param name="credits"></param>
    /// <returns></returns>
    public int GetBuyIdByBuyBaseCredits(int credits)
    {
        // Collects every vip_charge row with the given base credits, in table enumeration order,
        // then picks one in three steps. First it takes a row matching the channel id, if that id
        // parses to a number above 1. Otherwise it takes the first ForAndroid row, then the first
        // collected row, and finally returns 0. Example: channel id 5 with rows for platform 5 and
        // ForAndroid returns the platform 5 row, while a non-numeric channel id goes straight to
        // the ForAndroid search.
        List<VipChargeTable> lTables = new List<VipChargeTable>();
        Dictionary<int, TableBase> vipChargeTable = DataTableMgr.Instance.GetTableByName("vip_charge");
        foreach (var item in vipChargeTable.Values)
        {
            VipChargeTable chargeTable = item as VipChargeTable;
            if (chargeTable.BaseCredits == credits)
            {
                lTables.Add(chargeTable);
            }
        }
        int platformType = 0;
        if (int.TryParse(GameMgr.Instance.GetChannelId(), out platformType))
        {
            if (platformType > 1)//不是0,1
            {
                foreach (var item in lTables)
                {
                    if (item.PlatformType == platformType)
                        return item.id;
                }
            }
        }
        foreach (var item in lTables)
        {
            if (item.PlatformType == EnumInfo.PlatformType.ForAndroid)
                return item.id;
        }

        if (lTables.Count > 0)
            return lTables[0].id;
        return 0;
    }

    //vip月卡
    public int GetBuyIdByBuyType(int buyType)
    {
        // Same three-step choice as GetBuyIdByBuyBaseCredits, but it filters on IsMonth equal to
        // buyType instead of on credits.
        List<VipChargeTable> lTables = new List<VipChargeTable>();
        Dictionary<int, TableBase> vipChargeTable = DataTableMgr.Instance.GetTableByName("vip_charge");
        foreach (var item in vipChargeTable.Values)
        {
            VipChargeTable chargeTable = item as VipChargeTable;
            if (chargeTable.IsMonth == buyType)
            {
                lTables.Add(chargeTable);
            }
        }
        int platformType = 0;
        if (int.TryParse(GameMgr.Instance.GetChannelId(), out platformType))
        {
            if (platformType > 1)//不是0,1
            {
                foreach (var item in lTables)
                {
                    if (item.PlatformType == platformType)
                        return item.id;
                }
            }
        }
        foreach (var item in lTables)
        {
            if (item.PlatformType == EnumInfo.PlatformType.ForAndroid)
                return item.id;
        }

        if (lTables.Count > 0)
            return lTables[0].id;
        return 0;
    }

    /// <summary>
    /// 获得基金成长的购买id
    /// </summary>
    /// <returns></returns>
    public int GetGrowFundBuyId()
    {
        return GetBuyIdByBuyType(6);
    }

    public void RequestBuyRecharge(int buyRecharge, int flag = 0)
    {
        if (IsRequesting)
            return;
        IsRequesting = true;
        // The id and flag are stored before the call because the callback reads them from these
        // fields, not from the reply.
        mRechargeID = buyRecharge;
        AlrelixFlag = flag;

        // The row is used without a null check, so buyRecharge must name an existing vip_charge
        // row.
        VipChargeTable vipChargeTable = DataTableMgr.Instance.GetVipChargeTable(mRechargeID);
        // SdkSession is parsed as JSON. When it has an access_token field, that string is added as
        // token to the product info.
        JSONObject json = new JSONObject(GameMgr.Instance.LocalPlayerInfo.SdkSession, -2, false, false);
        JSONObject product_info = new JSONObject();
        product_info.AddField("productID", vipChargeTable.ProductId);
        product_info.AddField("productName", vipChargeTable.ItemName);
        product_info.AddField("productDesc", vipChargeTable.ItemDes);
        if (json.HasField("access_token"))
            product_info.AddField("token", json.GetField("access_token").str);
        string product = product_info.ToString();

        // Sends the recharge id, the player's RealName and the product info serialized as a JSON
        // string.
        GameMgr.Instance.rpc.DesCall("get_recharge_credits_orderID", new object[] { buyRecharge, GameMgr.Instance.LocalPlayerInfo.RealName, product }, OnRequestBuyRecharge);
    }

    private void OnRequestBuyRecharge(JSONObject response)
    {
        IsRequesting = false;

        Log.d("OnRequestBuyRecharge:" + response.Print(false));

        int result = (int)response[0].n;

        if (result == 0)
        {
            JSONObject resBody = response[1];

            // Without an SDK the server result alone completes the purchase. A month card, week
            // card or LianTong package with this id gets state 1 and its own event, and
            // EID_BUY_VIP_RECHARGE is then dispatched in every case.
            if (ChannelsConfig.NoSDK)
            {
                if (player.VipChargeInfo.MonthCardTables.ContainsKey(mRechargeID))
                {
                    MonthCardItem monthCardInfo = player.MonthCard.GetMonthCard(mRechargeID);
                    if (monthCardInfo != null)
                    {
                        monthCardInfo.ShowMonthCardState = 1;
                        EventMgr.Instance.DispatchEvent(new CoreEvent(EventIdDefines.EID_RESUM_LOGIN_INTERFACE, result));
                    }
                }
                if (player.VipChargeInfo.WeekCardTables.ContainsKey(mRechargeID))
                {
                    MonthCardItem monthCardInfo = player.MonthCard.GetMonthCard(mRechargeID);
                    if (monthCardInfo != null)
                    {
                        monthCardInfo.ShowMonthCardState = 1;
                        EventMgr.Instance.DispatchEvent(new CoreEvent(EventIdDefines.EID_RESUM_LOGIN_INTERFACE, result));
                    }
                }
                if (player.VipChargeInfo.LianTongPackageData.ContainsKey(mRechargeID))
                {
                    LianTongPackageItem monthCardInfo = player.LianTongPackage.GetPackage(mRechargeID);
                    if (monthCardInfo != null)
                    {
                        monthCardInfo.PackageState = 1;
                        EventMgr.Instance.DispatchEvent(new CoreEvent(EventIdDefines.EID_REQUEST_LIANTONG_SUCC, result));
                    }
                }
                Log.w("OnRequestBuyRecharge EID_BUY_VIP_RECHARGE");
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BUY_VIP_RECHARGE, result));

            }
            else
            {
                // With an SDK the body holds the order id, province and callback info by position.
                // An empty order id starts no payment; otherwise the first enabled channel among
                // QuickSdk, QuameVo and TpSdk receives the order, and no event is sent here.
                string sdk_order = resBody[0].str;

                int province = (int)resBody[1].n;
                String callback_info = resBody[2].str;

                if (!string.IsNullOrEmpty(sdk_order))
                {
                    if (ChannelsConfig.QuickSdk)
                        GameMgr.Instance.qkSDKPay(sdk_order, (int)mRechargeID, province, callback_info);
                    else if (ChannelsConfig.QuameVo)
                        GameMgr.Instance.quameVoPay(sdk_order, (int)mRechargeID, province, callback_info);
                    else if (ChannelsConfig.TpSdk)
                        GameMgr.Instance.alrelixSDKPay(sdk_order, (int)mRechargeID, province, callback_info, AlrelixFlag);
                }
            }
        }
        else
        {
            // A failed order request dispatches EID_BUY_VIP_RECHARGE with the nonzero result code.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BUY_VIP_RECHARGE, result));
        }
    }
    #endregion
}
