/*
 * Holds the client state of a timed lottery activity. Construction picks the active group from the
 * activity_lottery table by local time and subscribes to server-time and connection events. Each
 * request method sends a server call guarded by one shared mbRequesting flag. Each reply handler
 * clears that flag, copies the parsed reply into the fields and dispatches an EventMgr event with
 * the result code. The remaining helpers derive hot fellows, favourable tiers and prize lists from
 * the group's config tables, and Dispose removes the two listeners the constructor added.
 */
using System;
using System.Collections.Generic;

public class ActivityLotteryData
{

    /// <summary>
    /// Created only by OnRequestLotteryStatus; the diamond properties below read and write through
    /// it, so they need a status reply first.
    /// </summary>
    private LotteryData.LotteryBox mLotterBox; //宝箱
    private List<VirtualItem> mFavourableReward = null; //好感度奖励列表
    private int mTotalFavourableExp = 0; //好感度经验
    private int mTotalScore = 0;//总分
    private int mMyRank = 0; //我的排名
    /// <summary>
    /// Start index of the last rank request, used by OnRequestLotteryRank to number the rows it
    /// appends.
    /// </summary>
    private int mRankStartIndex = 0; //请求的排行起始位置
    /// <summary>
    /// Single busy flag shared by every request method: while set, new requests are refused, and
    /// every reply handler plus any connection event clears it.
    /// </summary>
    private bool mbRequesting;
    private bool mbDisposed = false;
    private DateTime mStartTime;
    private DateTime mEndTime;
    private DateTime mEndShowTime;
    private int mActivityGroupID;//活动组ID
    private List<LotteryRankItem> mRankInfoList = new List<LotteryRankItem>();
    private List<PlayerActor> mHotFellows = null;//热门从从
    private int mLotteryCnt; //哪种抽

    public ActivityLotteryData()
    {
        mbRequesting = false;
        // The group id and the three time bounds come from the config table before any server
        // reply; OnRequestLotteryStatus may later replace the id.
        GetGroupID();
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SERVER_TIME_NOTIFY, OnServerTimeNotify);
        AddEventListener();
    }


    public bool BRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    public int FreeDiamondCount
    {
        get { return mLotterBox.FreeNum; }
        set { mLotterBox.FreeNum = value; }
    }

    public int TotalDiamondCount
    {
        get { return mLotterBox.TotalNum; }
        set { mLotterBox.TotalNum = value; }
    }

    public long FreeDiamondLastTime
    {
        get { return mLotterBox.LotteryUpdateTime; }
        set { mLotterBox.LotteryUpdateTime = value; }
    }

    public int DiamondFavourableExp
    {
        get { return mLotterBox.TotalFavourableExp; }
        set { mLotterBox.TotalFavourableExp = value; }
    }

    /// <summary>
    /// Null until the first successful favourable-reward reply, and again after Dispose.
    /// </summary>
    public List<VirtualItem> FavourableReward
    {
        get { return mFavourableReward; }
    }

    public int TotalFavourableExp
    {
        get { return mTotalFavourableExp; }
        set { mTotalFavourableExp = value; }
    }

    public int TotalScore
    {
        get { return mTotalScore; }
        set { mTotalScore = value; }
    }

    public int CurrentSelfRank
    {
        get { return mMyRank; }
        set { mMyRank = value; }
    }

    /*
     * 活动组对应的ID
     */
    public int ActivityGroupID
    {
        get { return mActivityGroupID; }
    }

    public List<LotteryRankItem> RankInfoList
    {
        get { return mRankInfoList; }
    }

    /// <summary>
    /// 活动热门从从
    /// </summary>
    public List<PlayerActor> HotFellows
    {
        // Built lazily on first read; an empty list is cached too, so later reads never rebuild
        // it, even if the group id changes.
        get
        {
            if(mHotFellows == null)
            {
                GetHotFellows();
            }
            return mHotFellows;
        }
    }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public DateTime EndTime
    {
        get { return mEndTime; }
    }

    #region Overridden Methods
    private void AddEventListener()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);
    }

    /// <summary>
    /// Guarded by mbDisposed so repeat calls do nothing; disposes each reward item, drops the
    /// reward list and removes both listeners added in the constructor.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }
       
        if (mFavourableReward != null)
        {
            for (int i = 0; i < mFavourableReward.Count; i++)
            {
                if (mFavourableReward[i] != null)
                {
                    mFavourableReward[i].Dispose();
                    mFavourableReward[i] = null;
                }
            }
            mFavourableReward.Clear();
            mFavourableReward = null;
        }

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SERVER_TIME_NOTIFY, OnServerTimeNotify);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);
        mbDisposed = true;
    }
    #endregion

    public bool CanShow()
    {
        // True strictly between the start time and the end-show time, which GetGroupID sets twelve
        // hours after the end; CanStart uses the real end time instead. With no matching table row
        // both times stay at their default of zero ticks, so both return false.
        return mStartTime.Ticks - TimeSync.LocalDateTime.Ticks < 0 && mEndShowTime.Ticks - TimeSync.LocalDateTime.Ticks > 0;
    }

    public bool CanStart()
    {
        return mStartTime.Ticks - TimeSync.LocalDateTime.Ticks < 0 && mEndTime.Ticks - TimeSync.LocalDateTime.Ticks > 0;
    }
    /*
     * 获取组ID
     * */
    private void GetGroupID()
    {
        // Scans the activity_lottery rows and keeps the first one enumerated whose window, start
        // to end plus twelve hours inclusive, contains the local time; if none matches, the fields
        // keep their previous values.
        Dictionary<int, TableBase> _LotteryTable = DataTableMgr.Instance.GetTableByName("activity_lottery");
        if (_LotteryTable != null)
        {
            foreach (KeyValuePair<int, TableBase> item in _LotteryTable)
            {
                ActivityLotteryTable _Table = item.Value as ActivityLotteryTable;
                DateTime _StartTime = DateTimeUtil.convertTime(_Table.StartTime);
                DateTime _EndTime = DateTimeUtil.convertTime(_Table.EndTime);
                DateTime _EndShowTime = _EndTime.AddHours(12);
                if (_StartTime <= TimeSync.LocalDateTime
                    && _EndShowTime >= TimeSync.LocalDateTime)
                {
                    mStartTime = _StartTime;
                    mEndTime = _EndTime;
                    mEndShowTime = _EndShowTime;
                    mActivityGroupID = item.Key;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 获取活动热门从从
    /// </summary>
    private void GetHotFellows()
    {
        mHotFellows = new List<PlayerActor>();

        // Only the special group's item list is scanned, and only fellow-type entries become
        // actors; a missing table leaves the list empty.
        ActivityLotteryTable _LotteryTable = DataTableMgr.Instance.GetActivityLotteryTable(mActivityGroupID);
        if (_LotteryTable != null)
        {
            ActivityLotteryItemTable _ItemTable = DataTableMgr.Instance.GetActivityLotteryItemTable(mActivityGroupID);
            ActivityLotteryItemTable.stActivityLotteryItemParam _Param;
            if (_ItemTable != null && _ItemTable.data.TryGetValue(_LotteryTable.SpecialGroupId, out _Param))
            {
                for (int i = 0; i < _Param.Item.Length; i++)
                {
                    if (_Param.Item[i].Type == (int)ProductDataType.PRODUCT_DATA_TYPE_FELLOW)
                    {
                        PlayerActor _PlayerActor = PlayerActor.CreatePlayerActor(_Param.Item[i].ID);
                        mHotFellows.Add(_PlayerActor);
                    }
                }
            }
        }
    }
    #region 网络

    /// <summary>
    /// 网络请求状态回调
    /// </summary>
    /// <param name="evt"></param>
    private void OnNetworkingState(CoreEvent evt)
    {
        // Any connection event clears the busy flag, so a request whose reply never came doesn't
        // block later requests.
        mbRequesting = false;
    }

    /// <summary>
    /// 请求抽奖状态
    /// </summary>
    public int RequestLotteryStatus()
    {
        // Returns the TIMEOUT code without sending when another request is pending, else 0 once
        // the call is sent; the outcome arrives through EID_LOTTERY_INFO.
        if (mbRequesting)
        {
            return (int)ErrorCode.TIMEOUT;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_activity_lottery_info", null, OnRequestLotteryStatus);
        return 0;
    }
    /// <summary>
    /// 如果没有抽奖，那么返回  {"0":[{"0":0,"1":0,"2":0,"3":0,"4":0,"5":[{"0":0},0],"6":[0],"7":{"0":0},"8":0}]}
    /// 如果有抽奖信息，返回【{"0":[{
    /// "0":4,幸运宝箱组总额"1":4免费次数,"2":0.5被抽中宝箱时间,"3":0：没有中保箱记录,"4":0:没有抽过,
    /// "5":[{"0":2(积分)},
    /// 0(没有排名)],
    /// "6":[20067(好感度)]，
    /// "7":{"0":20(活动用钻石数量)},
    /// "8":140(每日刷新奖品)}]}】
    /// </summary>
    /// <param name="response"></param>
    private void OnRequestLotteryStatus(JSONObject response)
    {
        Log.d("OnRequestLotteryStatus: " + response.Print(false));
        mbRequesting = false;
        // response[0] is the result code and response[1] an object keyed by group id; only its
        // first key is read.
        int _Result = (int)response[0].n;
        if (_Result == 0)
        {
            JSONObject _Data = response[1];
            List<string> _Keys = _Data.keys;
            if (_Keys.Count > 0)
            {
                string _GroupIdStr = _Keys[0];
                // TryParse writes 0 on failure, so the id is then re-derived from the table by
                // local time.
                if (!int.TryParse(_GroupIdStr, out mActivityGroupID))
                {
                    GetGroupID();
                }

                JSONObject _GroupData = _Data[_GroupIdStr];
                mLotterBox = new LotteryData.LotteryBox();
                mLotterBox.TotalNum = _GroupData[0].i;
                mLotterBox.FreeNum = _GroupData[1].i;
                // The server time gets one added, but is forced to 0 when at least one free draw
                // is left. Example: FreeNum 1 with time 500 stores 0; FreeNum 0 with time 500
                // stores 501.
                mLotterBox.LotteryUpdateTime = (long)_GroupData[2].n + 1;
                if (mLotterBox.FreeNum >= 1)
                {
                    mLotterBox.LotteryUpdateTime = 0;
                }
                // Score is read from slot 5's first object and favourable exp from slot 6's first
                // element; slots 3, 4, 7 and 8 are not read.
                mTotalScore = _GroupData[5][0][0].i;
                mTotalFavourableExp = _GroupData[6][0].i;
            }
            // Dispatched even when the data object has no keys, in which case no field changes.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_INFO,_Result));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_INFO, _Result));
        }
    }

    /// <summary>
    /// 请求排行榜信息
    /// </summary>
    /// <param name="startIndex"></param>
    /// <param name="getCount"></param>
    /// <param name="isClear"></param>
    /// <returns></returns>
    public int RequestLotteryRank(int startIndex, int getCount, bool isClear)
    {
        // Same busy check as RequestLotteryStatus; a refused call leaves the list and start index
        // untouched.
        if (mbRequesting)
        {
            return (int)ErrorCode.TIMEOUT;
        }
        mbRequesting = true;
        // When not clearing, new rows are appended for paging; their ranks continue from the
        // start index.
        mRankStartIndex = startIndex;
        if (isClear)
        {
            mRankInfoList.Clear();
        }

        // Results arrive through EID_ACTIVITY_LOTTERY_GET_RANK_LIST.
        GameMgr.Instance.rpc.DesCall("get_activity_lottery_rank_list", new object[] { mActivityGroupID, startIndex, (int)getCount }, OnRequestLotteryRank);
        return 0;
    }
    private void OnRequestLotteryRank(JSONObject response)
    {
        Log.d("OnRequestLotteryRank: " + response.Print(false));
        mbRequesting = false;
        int _Result = (int)response[0].n;
        if (_Result == 0)
        {
            // response[1] holds the page rows at 0, the player's own rank at 1 and total score at
            // 2; the score overwrites the one from the status reply.
            mMyRank = (int) response[1][1].n;
            mTotalScore = (int) response[1][2].n;
            JSONObject _Info = response[1][0];
            for (int i = 0; i < _Info.Count; i++)
            {
                // Ranks are one-based and offset by the requested start: with startIndex 20, the
                // rows get ranks 21, 22 and so on.
                LotteryRankItem _Item = new LotteryRankItem(mRankStartIndex + i + 1, _Info[i]);
                mRankInfoList.Add(_Item);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, (object) _Result));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, (object) _Result));
        }
    }

    /// <summary>
    /// 整点时分需要重新请求网络
    /// </summary>
    /// <param name="evt"></param>
    private void OnServerTimeNotify(CoreEvent evt)
    {
        try
        {
            // evt.Data must box an int; any other type throws and is only logged. Only
            // notification type 5 triggers a status refresh, which the busy check may still
            // refuse.
            int type = (int) evt.Data;
            if (type == 5)
            {
                RequestLotteryStatus();
            }
        }
        catch (SystemException exception)
        {
            Log.e("ActivityLotteryData::OnServerTimeNotify " + exception);
        }
    }

    /// <summary>
    /// 请求领取好感度
    /// </summary>
    [NoToLua]
    public void RequestLotteryFavourableReward(int fellowId, int favourableValue)
    {
        // Unlike the other request methods, a busy call returns no code and sends nothing.
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("activity_lottery_favourable_reward", new object[] { mActivityGroupID, fellowId, favourableValue }, OnRequestLotteryFavourableReward);
    }
    [NoToLua]
    private void OnRequestLotteryFavourableReward(JSONObject response)
    {
        mbRequesting = false;
        int _Result = (int)response[0].n;
        if (_Result == 0)
        {
            // The list is reused across replies, so after a success it holds only the latest
            // reward set.
            if (mFavourableReward == null)
            {
                mFavourableReward = new List<VirtualItem>();
            }
            else
            {
                mFavourableReward.Clear();
            }

            JSONObject _Info = response[1];
            JSONObject _Rewards = _Info[0];
            if (_Rewards != null && _Rewards.Count > 0)
            {
                for (int i = 0; i < _Rewards.Count; i++)
                {
                    // Each reward row is [type, id, count], passed to VirtualItem.Creator in the
                    // (id, type, count) order used elsewhere in this class.
                    mFavourableReward.Add(VirtualItem.Creator((int)_Rewards[i][1].n, (int)_Rewards[i][0].n, (int)_Rewards[i][2].n));
                }
            }

            int _Favourable = _Info[1].i;
            mTotalFavourableExp = _Favourable;
        }

        // Dispatched for both success and failure, with the result code as data.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, (object)_Result));
    }

    /// <summary>
    /// Sends a draw request for the current group with the item to use, the draw count and the
    /// flag; returns the TIMEOUT code if busy, else 0. The reply arrives in OnProtoGetLotteryInfo.
    /// </summary>
    public int RequestLotterty(int itemID, int lotteryCnt, int flag = 0) //try one or ten
    {
        if(mbRequesting)
        {
            return (int)ErrorCode.TIMEOUT;
        }
        mbRequesting = true;
        mLotteryCnt = lotteryCnt;

        ProtocolProxy.Request<ProtoActivityGetLotteryInfo>("activity_lottery", new object[] { ActivityGroupID, lotteryCnt, itemID,flag}, OnProtoGetLotteryInfo, false);//请求抽奖
        return 0;
    }

    private void OnProtoGetLotteryInfo(ProtoActivityGetLotteryInfo response)
    {
        // Cleared first so that the rank request at the end of the success path is not refused by
        // the busy check.
        mbRequesting = false;

        if (response.Result == 0)
        {
            foreach (var item in response.consumes)
            {
                // Each consumed item is written back to the local inventory with the amount the
                // server reports.
                GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(VirtualItem.Creator(item.item_id, item.item_type, item.item_num));
            }
            FreeDiamondCount = response.lotteryBox.FreeNum;
            // Adds one to the update time as the status reply does, but without the zeroing
            // applied there when free draws are left.
            FreeDiamondLastTime = response.lotteryBox.LotteryUpdateTime + 1;
            TotalDiamondCount = response.lotteryBox.TotalNum;
            DiamondFavourableExp = response.lotteryBox.TotalFavourableExp;
            TotalScore = response.totalScore;
            TotalFavourableExp = response.totalFavourableExps;

            // 抽奖成功请求排行榜
            RequestLotteryRank(0, 1, true);
        }
        // Both events fire for success and failure; the second carries the whole reply.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.ACTIVITY_LOTTERY_, response.Result));
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_ITEM, response));
    }
    #endregion

    #region diamond
    /// <summary>
    /// 根据幸运值范围，获取幸运值奖励的物品Id
    /// </summary>
    /// <param name="currentFavourable"></param>
    [NoToLua]
    public List<PlayerActor> GetPlayerActorListByFavourable(int currentFavourable)
    {
        List<PlayerActor> _FavourableItemIDList = new List<PlayerActor>();
        // The favourable value is first mapped to a tier key, then that tier's reward list is
        // turned into actors: fellows use the item id, consorts the id minus 10000, and null
        // actors are skipped.
        int _MaxValue = GetCurrentFavourableMaxValue(currentFavourable);
        ActivityLotteryScoreTable _ScoreTable = DataTableMgr.Instance.GetActivityLotteryScoreTable(mActivityGroupID);
        ActivityLotteryScoreTable.stActivityLotteryScoreParam _Param;
        if (_ScoreTable != null
            && _ScoreTable.data.TryGetValue(_MaxValue, out _Param))
        {
            foreach (var item in _Param.RewardItemList)
            {
                if (item.Type == (int)ProductDataType.PRODUCT_DATA_TYPE_FELLOW) //如果是英灵
                {
                    PlayerActor _PlayerActor = PlayerActor.CreatePlayerActor(item.ID);
                    if (_PlayerActor != null)
                    {
                        _FavourableItemIDList.Add(_PlayerActor);
                    }
                }
                else if (item.Type == (int)ProductDataType.PRODUCT_DATA_TYPE_CONSORT) //添加伴侣
                {
                    PlayerActor _PlayerActor = PlayerActor.CreatePlayerActor(item.ID - 10000);
                    if (_PlayerActor != null)
                    {
                        _FavourableItemIDList.Add(_PlayerActor);
                    }
                }
            }
        }
        return _FavourableItemIDList;
    }
    /// <summary>
    /// 获取当前活动内容最大值
    /// </summary>
    [NoToLua]
    public int GetCurrentFavourableMaxValue(int currentFavourable)
    {
        // Returns the largest table key not above currentFavourable, the smallest key when the
        // input is below all of them, or 0 when the table is missing or empty. Example: keys 100,
        // 300, 500 with input 350 step through 100 and 300, then stop at 500, giving 300; input 50
        // gives 100.
        int _Value = 0;
        ActivityLotteryScoreTable _ScoreTable = DataTableMgr.Instance.GetActivityLotteryScoreTable(mActivityGroupID);
        if (_ScoreTable != null)
        {
            List<int> _FavourableKeyIndex = new List<int>();
            foreach (KeyValuePair<int, ActivityLotteryScoreTable.stActivityLotteryScoreParam> item in _ScoreTable.data)
            {
                _FavourableKeyIndex.Add(item.Key);
            }
            // Sorting matters because dictionary order is not guaranteed and the loop below stops
            // at the first key above the input.
            _FavourableKeyIndex.Sort();
            if (_FavourableKeyIndex.Count > 0)
            {
                _Value = _FavourableKeyIndex[0];
            }
            foreach (int value in _FavourableKeyIndex)
            {
                if (currentFavourable >= value)
                {
                    _Value = value;
                    continue;
                }
                break;
            }
        }
        return _Value;
    }

    /// <summary>
    /// 根据ID类型查询道具信息，
    /// </summary>
    /// <param name="itemType"></param>
    /// <returns></returns>
    [NoToLua]
    public Dictionary<int, List<VirtualItem>> GetItemsByType(int itemType)
    {
        // Filters the group's prizes to one type and buckets them by Quality, each bucket keeping
        // the order GetAllItemsByType returned; nothing matching gives an empty dictionary.
        Dictionary<int, List<VirtualItem>> _ItemList = new Dictionary<int, List<VirtualItem>>();
        List<VirtualItem> _ItemListForType = GetAllItemsByType();
        if (_ItemListForType == null)
        {
            return _ItemList;
        }

        foreach (VirtualItem item in _ItemListForType)
        {
            if (item.Type == itemType)
            {
                if (!_ItemList.ContainsKey(item.Quality))
                {
                    _ItemList.Add(item.Quality, new List<VirtualItem>());
                }
                _ItemList[item.Quality].Add(item);
            }
        }
        return _ItemList;
    }

    /// <summary>
    /// 通过一个组的ID获取，几个配置组中对应的物品
    /// </summary>
    /// <returns></returns>
    [NoToLua]
    private List<VirtualItem> GetAllItemsByType()
    {
        List<VirtualItem> _Items = new List<VirtualItem>();

        ActivityLotteryTable _LotteryTable = DataTableMgr.Instance.GetActivityLotteryTable(mActivityGroupID);
        if (_LotteryTable == null)
        {
            return _Items;
        }

        List<int> _GroupIds = new List<int>();
        // The normal and special group ids are collected once each, so a table using the same id
        // for both is scanned once.
        if (!_GroupIds.Contains(_LotteryTable.NormalGroupId))
        {
            _GroupIds.Add(_LotteryTable.NormalGroupId);
        }
        if (!_GroupIds.Contains(_LotteryTable.SpecialGroupId))
        {
            _GroupIds.Add(_LotteryTable.SpecialGroupId);
        }

        Dictionary<int, VirtualItem> _VirtualItems = new Dictionary<int, VirtualItem>();

        ActivityLotteryItemTable _ItemTable = DataTableMgr.Instance.GetActivityLotteryItemTable(mActivityGroupID);
        if (_ItemTable == null)
        {
            return _Items;
        }
        ActivityLotteryItemTable.stActivityLotteryItemParam _Param;
        foreach (int groupId in _GroupIds)
        {
            if (_ItemTable.data.TryGetValue(groupId, out _Param))
            {
                for (int j = 0; j < _Param.Item.Length; j++)
                {
                    // An item id already seen in an earlier group is skipped, so each prize
                    // appears once, with a count of 1 and the type from its first occurrence.
                    if (!_VirtualItems.ContainsKey(_Param.Item[j].ID))
                    {
                        _VirtualItems.Add(_Param.Item[j].ID, VirtualItem.Creator(_Param.Item[j].ID, _Param.Item[j].Type, 1));
                    }
                }
            }
        }

        foreach (KeyValuePair<int, VirtualItem> item in _VirtualItems)
        {
            _Items.Add(item.Value);
        }
        _VirtualItems.Clear();
        _VirtualItems = null;
        return _Items;
    }
    #endregion




}

#region 排行榜
/// <summary>
/// One row of the lottery rank list; its rank is the page's start index plus its position in the page.
/// </summary>
public class LotteryRankItem
{
    long mCid;//cid
    string mName;//名字
    int mLevel;//等级
    int mVipLevel;//VIP等级
    int mServerID;//服务器ID
    int mHeadID;//头像
    int mRank;//排行
    int mScore;//积分
    private bool mbDisposed = false;

    /// <summary>
    /// Fields are read by position: cid, score, server id, name, level, VIP level, head id; the
    /// rank comes from the caller, not the row.
    /// </summary>
    public LotteryRankItem(int rank, JSONObject response)
    {
        mRank = rank;
        mCid = (long)response[0].n;
        mScore = response[1].i;
        mServerID = response[2].i;
        mName = response[3].str;
        mLevel = response[4].i;
        mVipLevel = response[5].i;
        mHeadID = response[6].i;
    }

    public LotteryRankItem()
    {}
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

    public int Score
    {
        get { return mScore; }
        set { mScore = value; }
    }

    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }
        mbDisposed = true;
    }
    
}
#endregion
