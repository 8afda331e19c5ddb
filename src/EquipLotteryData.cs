/*
 * Holds the client-side state of the equipment lottery activity and talks to the server for it.
 * The constructor picks the active activity group from the "equip_lottery" table by local time and
 * subscribes to the heartbeat and connection events. Status, rank, draw and progress-reward
 * requests all share one in-flight flag: a second call while one is pending is refused. Each
 * response callback clears the flag, stores the parsed data and dispatches a result event for the
 * UI. The box-backed properties need a successful status response first, because only
 * OnRequestLotteryStatus creates the box. Dispose releases the reward lists and removes both
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 装备寻宝数据
/// </summary>
public class EquipLotteryData
{
    #region Field

    /// <summary>
    /// Null until OnRequestLotteryStatus parses a response that has at least one key, so every
    /// property that reads or writes it throws before then.
    /// </summary>
    private LotteryData.LotteryBox mLotterBox;
    private List<VirtualItem> mFavourableReward;
    /// <summary>
    /// Kept parallel to mFavourableReward: entry i holds the UID of reward item i, and both are
    /// rebuilt together by OnRequestLotteryFavourableReward.
    /// </summary>
    private List<int> mFavourableRewardUID;
    private int mTotalFavourableExp;
    private int mTotalScore;
    private int mMyRank;
    /// <summary>
    /// Start index of the rank page last requested; OnRequestLotteryRank adds it to each row's
    /// position to number the rows.
    /// </summary>
    private int mRankStartIndex;
    /// <summary>
    /// One flag for all request kinds, so a pending rank request also blocks a draw or status
    /// request until its callback or a connection event clears it.
    /// </summary>
    private bool mbRequesting;
    List<LotteryRankItem> mRankInfoList = new List<LotteryRankItem>();
    private bool mbDisposed = false;
    private DateTime mStartTime;
    private DateTime mEndTime;
    /// <summary>
    /// Twelve hours after mEndTime (set in GetGroupID), so the activity stays visible for half a
    /// day after draws close.
    /// </summary>
    private DateTime mEndShowTime;
    private int mActivityGroupID;
    private List<EquipItemNew> mHotEquips;
    private int mLotteryCnt;
    #endregion

    /// <summary>
    /// GetGroupID runs before any request, so mActivityGroupID and the time window are filled from
    /// the table before the first status request.
    /// </summary>
    public EquipLotteryData()
    {
        mbRequesting = false;
        GetGroupID();
        EventMgr.Instance.AddEventListener(EventIDEnum.LocalTimeHeartbeat, OnServerTimeNotify);
        AddEventListener();
    }

    public bool BRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    /// <summary>
    /// 获取和设置当前可消耗的钻石寻宝次数
    /// </summary>
    public int FreeDiamondCount
    {
        get { return mLotterBox.FreeNum; }
        set { mLotterBox.FreeNum = value; }
    }

    /// <summary>
    /// 钻石寻宝剩余的总次数
    /// </summary>
    public int TotalDiamondCount
    {
        get { return mLotterBox.TotalNum; }
        set { mLotterBox.TotalNum = value; }
    }

    /// <summary>
    /// 钻石寻宝免费次数的上次更新时间
    /// </summary>
    public long FreeDiamondLastTime
    {
        get { return mLotterBox.LotteryUpdateTime; }
        set { mLotterBox.LotteryUpdateTime = value; }
    }

    /// <summary>
    /// 获取和设置钻石寻宝的好感度
    /// </summary>
    public int DiamondFavourableExp
    {
        get { return mLotterBox.TotalFavourableExp; }
        set { mLotterBox.TotalFavourableExp = value; }
    }

    /// <summary>
    /// 获取进度礼包物品列表
    /// </summary>
    public List<VirtualItem> FavourableReward
    {
        get { return mFavourableReward; }
    }

    /// <summary>
    /// 获取领取礼包物品列表的UID列表
    /// </summary>
    public List<int> FavourableRewardUID
    {
        get { return mFavourableRewardUID; }
    }

    /// <summary>
    /// 总的好感度
    /// </summary>
    public int TotalFavourableExp
    {
        get { return mTotalFavourableExp; }
        set { mTotalFavourableExp = value; }
    }

    /// <summary>
    /// 总积分
    /// </summary>
    public int TotalScore
    {
        get { return mTotalScore; }
        set { mTotalScore = value; }
    }

    /// <summary>
    /// 排行榜，当前自身的排名
    /// </summary>
    public int CurrentSelfRank
    {
        get { return mMyRank; }
        set { mMyRank = value; }
    }

    /// <summary>
    /// 获取活动列表的组ID
    /// </summary>
    public int ActivityGroupID
    {
        get { return mActivityGroupID; }
    }

    /// <summary>
    /// 获取排行榜数据列表
    /// </summary>
    public List<LotteryRankItem> RankInfoList
    {
        get { return mRankInfoList; }
    }

    public List<EquipItemNew> HotEquips
    {
        get
        {
            // Built once and then cached, even when empty; a later change of mActivityGroupID does
            // not rebuild it.
            if(mHotEquips == null)
            {
                GetHotEquips();
            }
            return mHotEquips;
        }
    }

    public DateTime EndTime
    {
        get { return mEndTime; }
    }

    private void AddEventListener()
    {
        // Any connection event clears the in-flight flag, so a request whose reply is lost to a
        // disconnect does not block later requests.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);
    }

    public void Dispose()
    {
        // Makes repeated calls harmless; the listeners are removed only on the first call.
        if (mbDisposed)
            return;
        if (mFavourableRewardUID != null)
        {
            for (int i = 0; i < mFavourableRewardUID.Count; ++i)
            {
                if (mFavourableRewardUID[i] != 0)
                {
                    mFavourableRewardUID[i] = 0;
                }
            }
            mFavourableRewardUID.Clear();
            mFavourableRewardUID = null;
        }

        if (mFavourableReward != null)
        {
            for (int i = 0; i < mFavourableReward.Count; i++)
            {
                if (mFavourableReward[i] != null)
                {
                    // Each reward item is disposed before the list is dropped; afterwards
                    // FavourableReward and FavourableRewardUID return null until a new reward
                    // response rebuilds them.
                    mFavourableReward[i].Dispose();
                    mFavourableReward[i] = null;
                }
            }
            mFavourableReward.Clear();
            mFavourableReward = null;
        }
        EventMgr.Instance.RemoveEventListener(EventIDEnum.LocalTimeHeartbeat, OnServerTimeNotify);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);
        mbDisposed = true;
    }
    /// <summary>
    /// 是否可以显示
    /// </summary>
    /// <returns></returns>
    public bool CanShow()
    {
        // Both bounds are strict: start < now < end + 12h. If no table row matched in GetGroupID,
        // mEndShowTime is still DateTime.MinValue, so this returns false.
        return ((mStartTime.Ticks - TimeSync.LocalDateTime.Ticks < 0) && (mEndShowTime.Ticks - TimeSync.LocalDateTime.Ticks > 0));
    }

    /// <summary>
    /// 是否可以开始
    /// </summary>
    /// <returns></returns>
    public bool CanStart()
    {
        // Same test as CanShow but against mEndTime, so with an end of 20:00 draws stop at 20:00
        // while the activity stays showable until 08:00 the next day.
        return ((mStartTime.Ticks - TimeSync.LocalDateTime.Ticks < 0) && (mEndTime.Ticks - TimeSync.LocalDateTime.Ticks > 0));
    }

    /// <summary>
    /// 获取组ID
    /// </summary>
    private void GetGroupID()
    {
        Dictionary<int, TableBase> table = DataTableMgr.Instance.GetTableByName("equip_lottery");
        if (table != null)
        {
            Dictionary<int, TableBase>.Enumerator e = table.GetEnumerator();
            // Takes the first row, in dictionary enumeration order, whose window [start, end +
            // 12h] contains the local time; when no row matches, the time fields and group ID keep
            // their previous values.
            while (e.MoveNext())
            {
                EquipLotteryTable eTable = e.Current.Value as EquipLotteryTable;
                DateTime dtStart = DateTimeUtil.convertTime(eTable.StartTime);
                DateTime dtEnd = DateTimeUtil.convertTime(eTable.EndTime);
                DateTime dtEndShow = dtEnd.AddHours(12);
                if (dtStart <= TimeSync.LocalDateTime && dtEndShow >= TimeSync.LocalDateTime)
                {
                    mStartTime = dtStart;
                    mEndTime = dtEnd;
                    mEndShowTime = dtEndShow;
                    mActivityGroupID = e.Current.Key;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 获取热门装备
    /// </summary>
    /// <returns></returns>
    private void GetHotEquips()
    {
        mHotEquips = new List<EquipItemNew>();

        EquipLotteryTable table = DataTableMgr.Instance.GetEquipLotteryTable(mActivityGroupID);
        if(table != null)
        {
            EquipLotteryItemTable itemTable = DataTableMgr.Instance.GetEquipLotteryItemTable(mActivityGroupID);
            EquipLotteryItemTable.stEquipLotteryItemParam itemList;
            if(itemTable != null)
            {
                // Only the special group's items are used, and only those of equip type, each
                // wrapped as an equipment of count 1.
                if (itemTable.data.TryGetValue(table.SpecialGroupId, out itemList))
                {
                    for(int i = 0; i < itemList.Item.Length; i++)
                    {
                        if(itemList.Item[i].Type == (int)eItemType.IT_EQUIP)
                        {
                            EquipItemNew item = new EquipItemNew(itemList.Item[i].ID, 1);
                            mHotEquips.Add(item);
                        }
                    }
                }
            }
        }
    }

    private void OnNetworkingState(CoreEvent evt)
    {
        mbRequesting = false;
    }

    /// <summary>
    /// 请求客户端寻宝信息
    /// </summary>
    public int RequestLotteryStatus()
    {
        // Returns 1 without sending when another request is pending, and 0 once the call is sent.
        if (mbRequesting)
            return 1;
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_activity_lottery_info", null, OnRequestLotteryStatus);
        return 0;
    }

    private void OnRequestLotteryStatus(JSONObject response)
    {
        Log.d("OnRequestLotteryStatus: " + response.Print(false));

        mbRequesting = false;

        // The first array element is the result code; 0 means success, and any other value is only
        // forwarded in the event.
        int ret = (int)response[0].n;
        if (ret == 0)
        {
            var jResult = response[1];
            var jkeys = jResult.keys;
            if (jkeys.Count > 0)
            {
                // Only the first key of the result object is read; it is the group ID as a string.
                string key = jkeys[0];

                // A failed parse sets mActivityGroupID to 0 through the out parameter, so
                // GetGroupID runs to restore it from the table.
                if (!int.TryParse(key, out mActivityGroupID))
                {
                    GetGroupID();
                }

                var jdata = jResult[key];
                mLotterBox = new LotteryData.LotteryBox();
                mLotterBox.TotalNum = jdata[0].i;
                mLotterBox.FreeNum = jdata[1].i;
                mLotterBox.LotteryUpdateTime = jdata[2].n + 1;          // 客户端计算服务器的倒计时，需加1s，来解决页面切换帧下一刷新时间的误差
                // When at least one free draw is already available there is no countdown to show,
                // so the update time is zeroed.
                if(mLotterBox.FreeNum >= 1)
                {
                    mLotterBox.LotteryUpdateTime = 0;
                }
                // The score is in the object that opens the array at index 5 ({"0": score}), the
                // favour the first entry of the array at 6; indices 3 and 4 are not read.
                mTotalScore = jdata[5][0][0].i;
                mTotalFavourableExp = jdata[6][0].i;
            }

            // The event carries the result code in both branches, so listeners must check it
            // before reading the box-backed properties.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_INFO, ret));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_INFO, ret));
        }
    }

    /// <summary>
    /// 请求客户端寻宝排行榜
    /// </summary>
    public int RequestLotteryRank(int startIndex, int getCount, bool isClear)
    {
        if (mbRequesting)
            return 1;
        mbRequesting = true;

        // Clearing only on request keeps earlier pages, so the caller can page through the list by
        // appending; the new rows are ranked on from the start index.
        mRankStartIndex = startIndex;
        if (isClear)
        {
            // Clearing is needed for a fresh first page; without it, rows from an earlier listing
            // would stay ahead of the new ones.
            mRankInfoList.Clear();
        }
        // The server arguments are group ID, start index and row count, in that order.
        GameMgr.Instance.rpc.DesCall("get_activity_lottery_rank_list", new object[3] { mActivityGroupID, startIndex, getCount }, OnRequestLotteryRank);
        return 0;
    }

    private void OnRequestLotteryRank(JSONObject response)
    {
        Log.d("OnRequestLotteryRank: " + response.Print(false));

        mbRequesting = false;

        int ret = (int)response[0].n;
        if (ret == 0)
        {
            // response[1] is an array of [rows, own rank, total score], so a rank request also
            // refreshes the total score.
            mMyRank = (int)response[1][1].n;
            mTotalScore = (int)response[1][2].n;

            var jInfo = response[1][0];
            for (int i = 0; i < jInfo.Count; i++)
            { 
                // Ranks are 1-based from the page start: with a start index of 10, row 0 gets rank
                // 11 and row 1 gets rank 12.
                LotteryRankItem item = new LotteryRankItem(mRankStartIndex + i + 1, jInfo[i]);
                mRankInfoList.Add(item);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, ret));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, ret));
        }
    }

    /// <summary>
    /// 请求装备寻宝
    /// </summary>
    /// <param name="type">寻宝类型</param>
    /// <param name="lotteryCnt">次数</param>
    public int RequestLotterty(int type, int lotteryCnt)
    {
        // Returns 1 and sends nothing when another request is pending, otherwise 0.
        if (mbRequesting)
            return 1;
        mbRequesting = true;
        mLotteryCnt = lotteryCnt;

        // Arguments go as group ID, draw count and draw type, in that order.
        ProtocolProxy.Request<ProtoActivityGetLotteryInfo>("activity_lottery", new object[3] { ActivityGroupID, lotteryCnt, type }, OnProtoGetLotteryInfo);

        return 0;
    }

    private void OnProtoGetLotteryInfo(ProtoActivityGetLotteryInfo response)
    {
        mbRequesting = false;
        if (response.Result == 0)
        {
            foreach (ProtoItemInfo item in response.consumes)
            {
                // Each consumed item is written into the inventory with the count sent by the
                // server.
                GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(VirtualItem.Creator(item.item_id, item.item_type, item.item_num));
            }

            // These setters write into mLotterBox, so they need a box already created by a status
            // response.
            FreeDiamondCount = response.lotteryBox.FreeNum;
            FreeDiamondLastTime = response.lotteryBox.LotteryUpdateTime + 1;          // 客户端计算服务器的倒计时，需加1s，来解决页面切换帧下一刷新时间的误差
            TotalDiamondCount = response.lotteryBox.TotalNum;
            DiamondFavourableExp = response.lotteryBox.TotalFavourableExp;
            TotalScore = response.totalScore;
            TotalFavourableExp = response.totalFavourableExps;

            // The flag was cleared above, so this call goes through: it clears the rank list and
            // fetches one row, which refreshes the own rank and total score.
            RequestLotteryRank(0, 1, true);
        }

        // Both events fire after the rank request is sent but before its reply arrives, so their
        // listeners see the updated box and score but the old rank.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventEnum.EQUIP_LOTTERY_GET_LOTTERY_ITEM, response.Result));
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_ITEM, response));
    }

    private void OnServerTimeNotify(CoreEvent evt)
    {
        try
        {
            // evt.Data must be a boxed int; any other type throws InvalidCastException, which the
            // catch below logs, so a bad event does not propagate.
            int timeType = (int)evt.Data;
            if (timeType == 5)
            {
                RequestLotteryStatus();
            }
        }
        catch (SystemException e)
        {
            Log.e("EquipLotteryData::OnServerTimeNotify " + e);
        }
    }

    /// <summary>
    /// 请求领取寻宝进度礼包
    /// <returns></returns>
    [NoToLua]
    public void RequestLotteryFavourableReward(int fellowId, int favourableValue)
    {
        // Unlike the other requests this gives no return code: a call made while another request
        // is pending is silently dropped.
        if (mbRequesting)
            return;
        mbRequesting = true;

        // The server arguments are group ID, fellow ID and progress value.
        GameMgr.Instance.rpc.DesCall("activity_lottery_favourable_reward", new object[3] { mActivityGroupID, fellowId, favourableValue }, OnRequestLotteryFavourableReward);
    }

    [NoToLua]
    private void OnRequestLotteryFavourableReward(JSONObject response)
    {
        mbRequesting = false;

        int ret = (int)response[0].n;
        if (ret == 0)
        {
            // Both lists are created on first use and cleared on later successes, so they always
            // hold only the latest reward.
            if (mFavourableReward == null)
            {
                mFavourableReward = new List<VirtualItem>();
            }
            else
            {
                mFavourableReward.Clear();
            }

            if (mFavourableRewardUID == null)
            {
                mFavourableRewardUID = new List<int>();
            }
            else
            {
                mFavourableRewardUID.Clear();
            }

            var jdata = response[1];
            var jRewardInfo = jdata[0];
            if (jRewardInfo != null && jRewardInfo.Count > 0)
            {
                for (int i = 0; i < jRewardInfo.Count; i++)
                {
                    // Each reward row is read as [type, id, count, uid]: index 1 is the item ID, 0
                    // the type, 2 the count, and 3 the UID added to the parallel list.
                    mFavourableReward.Add(VirtualItem.Creator((int)jRewardInfo[i][1].n, (int)jRewardInfo[i][0].n, (int)jRewardInfo[i][2].n));
                    mFavourableRewardUID.Add((int)jRewardInfo[i][3].n);
                }
            }

            // The second element of the payload holds the new total progress, which replaces the
            // stored one.
            int tempTotalFavourableExps = jdata[1].i;
            mTotalFavourableExp = tempTotalFavourableExps;
        }

        // Dispatched on failure as well, with the server's result code; the lists are left
        // untouched when the result is not 0.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, ret));
    }

    /// <summary>
    /// 指定进度值获取对应的装备列表
    /// <returns></returns>
    [NoToLua]
    public List<EquipItemNew> GetEquipListByFavourable(int currentFavourable)
    {
        List<EquipItemNew> itemList = new List<EquipItemNew>();
        // Picks the score-table key for the given progress; see GetCurrentFavourableMaxValue.
        int rewardID = GetCurrentFavourableMaxValue(currentFavourable);

        EquipLotteryScoreTable tableScore = DataTableMgr.Instance.GetEquipLotteryScoreTable(mActivityGroupID);
        EquipLotteryScoreTable.stEquipLotteryScoreParam scoreParam;
        if (tableScore != null)
        {
            if (tableScore.data.TryGetValue(rewardID, out scoreParam))
            {
                foreach (var item in scoreParam.RewardItemList)
                {
                    // Plain equipment is shown as is; a combine item is shown as its combine
                    // target, and items of any other type are skipped.
                    if (item.Type == (int)eItemType.IT_EQUIP)
                    {
                        EquipItemNew equip = new EquipItemNew(item.ID, 1);
                        if (equip != null)
                        {
                            itemList.Add(equip);
                        }
                    }
                    else if(item.Type == (int)eItemType.IT_EQUIP_COMBINE)
                    {
                        EquipCombineNewTable table = DataTableMgr.Instance.GetEquipCombineNewTable(item.ID);
                        if (table != null)
                        {
                            EquipItemNew equip = new EquipItemNew(table.CombineTargetID, 1);
                            if (equip != null)
                            {
                                itemList.Add(equip);
                            }
                        }
                    }
                }
            }
        }

        // Returns an empty list, never null, when the table or key is missing.
        return itemList;
    }

    [NoToLua]
    public int GetCurrentFavourableMaxValue(int currentFavourable)
    {
        int MinScore = 0;
        EquipLotteryScoreTable tableScore = DataTableMgr.Instance.GetEquipLotteryScoreTable(mActivityGroupID);
        if (tableScore != null)
        {
            List<int> ID = new List<int>();
            foreach (var item in tableScore.data)
            {
                ID.Add(item.Key);
            }

            // Sorted ascending, so the loop below ends on the largest key that does not exceed the
            // input.
            ID.Sort();

            // When the input is below every key, the smallest key is returned; when the table is
            // missing or empty, 0 is returned.
            if (ID.Count > 0)
            {
                MinScore = ID[0];
            }

            // With keys 100, 300 and 600: an input of 350 returns 300, 50 returns 100, and 900
            // returns 600.
            foreach (var id in ID)
            {
                if (currentFavourable >= id)
                {
                    MinScore = id;
                }
            }
        }
        return MinScore;
    }

    [NoToLua]
    public Dictionary<int, List<VirtualItem>> GetItemsByType(int itemType)
    {
        Dictionary<int, List<VirtualItem>> itemList = new Dictionary<int, List<VirtualItem>>();

        List<VirtualItem> itemListByType = GetAllItemsByType();

        if (itemListByType == null)
            return itemList;

        foreach (var item in itemListByType)
        {
            // Keeps only items of the requested type and groups them by quality; the result is an
            // empty dictionary when nothing matches.
            if (item.Type == itemType)
            {
                if (!itemList.ContainsKey(item.Quality))
                {
                    itemList.Add(item.Quality, new List<VirtualItem>());
                }
                itemList[item.Quality].Add(item);
            }
        }

        return itemList;
    }

    [NoToLua]
    private List<VirtualItem> GetAllItemsByType()
    {
        List<VirtualItem> itemList = new List<VirtualItem>();
        EquipLotteryTable table = DataTableMgr.Instance.GetEquipLotteryTable(mActivityGroupID);
        if (table == null)
            return itemList;

        List<int> groupIDList = new List<int>();
        // The normal group is added first, and the special group only if its ID differs, so a
        // shared group is read once.
        if (!groupIDList.Contains(table.NormalGroupId))
        {
            groupIDList.Add(table.NormalGroupId);
        }

        if (!groupIDList.Contains(table.SpecialGroupId))
        {
            groupIDList.Add(table.SpecialGroupId);
        }

        Dictionary<int, VirtualItem> itemDic = new Dictionary<int, VirtualItem>();

        EquipLotteryItemTable itemTable = DataTableMgr.Instance.GetEquipLotteryItemTable(mActivityGroupID);
        if (itemTable == null)
            return itemList;

        EquipLotteryItemTable.stEquipLotteryItemParam itemParam;
        foreach (int groupID in groupIDList)
        {
            if (itemTable.data.TryGetValue(groupID, out itemParam))
            {
                for (int i = 0; i < itemParam.Item.Length; i++)
                {
                    // Deduplicates by item ID across both groups. The first occurrence wins, so
                    // for an item in both groups the entry from the normal group is kept, with
                    // count 1.
                    if(!itemDic.ContainsKey(itemParam.Item[i].ID))
                    {
                        itemDic.Add(itemParam.Item[i].ID, VirtualItem.Creator(itemParam.Item[i].ID, itemParam.Item[i].Type, 1));
                    }
                }
            }
        }

        // The output order follows the dictionary's enumeration order.
        foreach (KeyValuePair<int, VirtualItem> kvp in itemDic)
        {
            itemList.Add(kvp.Value);
        }

        itemDic.Clear();
        itemDic = null;
        return itemList;
    }
}
