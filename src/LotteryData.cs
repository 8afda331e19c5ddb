/*
 * Keeps the local player's lottery state for three pools (gold, diamond and photo) and exchanges
 * it with the server over rpc for status, draws and favourable rewards. Each box holds total and
 * free draw counts, a last-update time and favourable experience. Response callbacks refill these
 * boxes and then broadcast an event through EventMgr, so other code reads the results through the
 * properties. A single mbRequesting flag is shared by every request: while it is set, new requests
 * are dropped, and it is cleared by each response callback and by any connection event. Further
 * methods read static tables to choose the lottery group, items, actors and favourable threshold
 * that fit the player's level and VIP level.
 */
using System.Collections.Generic;

public class LotteryData
{
    /// <summary>
    /// Snapshot of one pool. Because it is a struct held directly in fields, the properties below
    /// change the stored box in place, and assigning new LotteryBox() resets all four values to
    /// zero.
    /// </summary>
    public struct LotteryBox
    {
        public int TotalNum { get; set; }

        public int FreeNum { get; set; }

        /// <summary>
        /// Handed to TimeSync.LastTimeSeconds in IsShowFree; the callbacks store 0 here in the
        /// cases where no countdown is kept.
        /// </summary>
        public long LotteryUpdateTime { get; set; }

        public int TotalFavourableExp { get; set; }
    }

    /// <summary>
    /// Values passed as lotteryType to RequestLotterty; OnProtoGetLotteryInfo compares the
    /// remembered type against them to decide which box a draw result updates.
    /// </summary>
    public const int TypeGoldOne = 1;
    public const int TypeGoldTen = 2;
    public const int TypeDiamondOne = 3;
    public const int TypeDiamondTen = 4;

    private LotteryBox mGoldLotterBox;
    private LotteryBox mDiamondLotterBox;
    /// <summary>
    /// Only this box's favourable experience is exposed; its counts are filled by the callbacks but
    /// have no public property.
    /// </summary>
    private LotteryBox mPhotoLotterBox;
    // favourable reward
    private List<VirtualItem> mFavourableReward;
    /// <summary>
    /// Overall favourable experience, separate from the per-box values; overwritten by the status
    /// read, the favourable-reward response and every successful draw.
    /// </summary>
    private int mTotalFavourableExp;
    /// <summary>
    /// Stays -1 until the first RequestLotterty; it is set before the request goes out because the
    /// draw response does not name its pool.
    /// </summary>
    private int mCurrentLotteryType = -1;

    /// <summary>
    /// One guard for all request kinds, so a pending status request also blocks draws and
    /// favourable-reward requests until its callback or a connection event clears it.
    /// </summary>
    private bool mbRequesting = false;
    /// <summary>
    /// Set only after a successful status read; while it is set, RequestLotteryStatus replays the
    /// event instead of calling the server.
    /// </summary>
    private bool mbLotteryStatusGot = false;
    private bool mbDisposed = false;

    /// <summary>
    /// Subscribes to two events; Dispose removes both, so every instance that is built should be
    /// disposed.
    /// </summary>
    public LotteryData()
    {
        mbRequesting = false;
        mbLotteryStatusGot = false;
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SERVER_TIME_NOTIFY, OnServerTimeNotify);
        AddEventListener();
    }

    /// <summary>
    /// The public setter lets outside code clear or set the shared request guard directly.
    /// </summary>
    public bool BRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    public int FreeGoldCount
    {
        get { return mGoldLotterBox.FreeNum; }
        set { mGoldLotterBox.FreeNum = value; }
    }

    public int TotalGoldCount
    {
        get { return mGoldLotterBox.TotalNum; }
        set { mGoldLotterBox.TotalNum = value; }
    }

    public long FreeGoldLastTime
    {
        get { return mGoldLotterBox.LotteryUpdateTime; }
        set { mGoldLotterBox.LotteryUpdateTime = value; }
    }

    public int GoldFavourableExp
    {
        get { return mGoldLotterBox.TotalFavourableExp; }
        set { mGoldLotterBox.TotalFavourableExp = value; }
    }

    public int FreeDiamondCount
    {
        get { return mDiamondLotterBox.FreeNum; }
        set { mDiamondLotterBox.FreeNum = value; }
    }

    public int TotalDiamondCount
    {
        get { return mDiamondLotterBox.TotalNum; }
        set { mDiamondLotterBox.TotalNum = value; }
    }

    public long FreeDiamondLastTime
    {
        get { return mDiamondLotterBox.LotteryUpdateTime; }
        set { mDiamondLotterBox.LotteryUpdateTime = value; }
    }

    public int DiamondFavourableExp
    {
        get { return mDiamondLotterBox.TotalFavourableExp; }
        set { mDiamondLotterBox.TotalFavourableExp = value; }
    }

    public int PhotoFavourableExp
    {
        get { return mPhotoLotterBox.TotalFavourableExp; }
        set { mPhotoLotterBox.TotalFavourableExp = value; }
    }

    /// <summary>
    /// Null until the first successful favourable-reward response, and null again after Dispose.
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
    
    // do not call this explicitly
    private void AddEventListener()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);
    }

    // do not call this explicitly
    public void Dispose()
    {
        // The dispose flag makes repeated calls no-ops, so the rewards are disposed and the
        // listeners removed only once.
        if (mbDisposed)
        {
            return;
        }

        // Each reward is disposed and its slot nulled before the list is dropped, so
        // FavourableReward returns null afterwards.
        if (mFavourableReward != null)
        {
            for (int i = 0; i < mFavourableReward.Count; ++i)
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

    /// <summary>
    /// Any connection event clears the guard, so a request whose reply was lost with the connection
    /// does not block later requests.
    /// </summary>
    private void OnNetworkingState(CoreEvent evt)
    {
        mbRequesting = false;
    }

    // Api
    public void RequestLotteryStatus()
    {
        // A call made while another request is pending returns without dispatching anything, so a
        // caller waiting for EID_LOTTERY_INFO gets no event from it.
        if (mbRequesting)
        {
            return;
        }

        // With cached data, EID_LOTTERY_INFO is dispatched at once with data 0 and the server is
        // not contacted.
        if (mbLotteryStatusGot)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_INFO, 0));
            return;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_lottery_status", null, OnRequestLotteryStatus);
    }

    /// <summary>
    /// response[0] is the result code and response[1] an array whose entries 0, 1 and 2 are the
    /// gold, diamond and photo boxes, with entry 3 holding the overall favourable experience; each
    /// box is read at indexes 0, 1, 2 and 5 for total, free count, time and favourable experience.
    /// </summary>
    private void OnRequestLotteryStatus(JSONObject response)
    {
        Log.d("OnRequestLotteryStatus: " + response.Print(false));
        mbRequesting = false;
        // .n is the node's numeric value, truncated here to int.
        int retCode = (int)response[0].n;

        if (retCode == (int)ProtoErrorCode.SUCCESS)
        {
            JSONObject JsonData = response[1];

            mGoldLotterBox = new LotteryBox();
            mGoldLotterBox.TotalNum = (int)JsonData[0][0].n;
            mGoldLotterBox.FreeNum = (int)JsonData[0][1].n;
            mGoldLotterBox.LotteryUpdateTime = (long)JsonData[0][2].n + 1;              //for timesync, +1
            mGoldLotterBox.TotalFavourableExp = (int)JsonData[0][5].n;

            // When the gold free count equals 5 the countdown time is dropped: a server time of
            // 1000 becomes 1001 above, then 0 here.
            if (mGoldLotterBox.FreeNum == 5)
            {
                mGoldLotterBox.LotteryUpdateTime = 0;
            }

            mDiamondLotterBox = new LotteryBox();
            mDiamondLotterBox.TotalNum = (int)JsonData[1][0].n;
            mDiamondLotterBox.FreeNum = (int)JsonData[1][1].n;
            mDiamondLotterBox.LotteryUpdateTime = (long)JsonData[1][2].n + 1;           //for timesync, +1
            mDiamondLotterBox.TotalFavourableExp = (int)JsonData[1][5].n;

            // For diamond, any free draw clears the time; with FreeNum 0 the time stays at the
            // server value plus one.
            if (mDiamondLotterBox.FreeNum >= 1)
            {
                mDiamondLotterBox.LotteryUpdateTime = 0;
            }

            mPhotoLotterBox = new LotteryBox();
            mPhotoLotterBox.TotalNum = (int)JsonData[2][0].n;
            mPhotoLotterBox.FreeNum = (int)JsonData[2][1].n;
            mPhotoLotterBox.LotteryUpdateTime = (long)JsonData[2][2].n + 1;             //for timesync, +1
            mPhotoLotterBox.TotalFavourableExp = (int)JsonData[2][5].n;
            // The photo box always ends with time 0, overriding the value read just above.
            mPhotoLotterBox.LotteryUpdateTime = 0;

            mTotalFavourableExp = (int)JsonData[3].n;

            // Only success marks the status as fetched; on failure the code is still dispatched
            // and the flag stays clear, so the next call asks the server again.
            mbLotteryStatusGot = true;
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_INFO, retCode));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_INFO, retCode));
        }
    }

    /// <summary>
    /// evt.Data is cast to int; a payload of another type throws InvalidCastException, which is a
    /// SystemException and is caught and logged.
    /// </summary>
    private void OnServerTimeNotify(CoreEvent evt)
    {
        try
        {
            int eventType = (int)evt.Data;
            if (eventType == (int)GameEvent.GameServerTimeNotifyT.EVENT_DEBUG)
            {
                // The cache is cleared first so the request below reaches the server instead of
                // replaying the cached event; it is still dropped if another request is pending.
                mbLotteryStatusGot = false;
                RequestLotteryStatus();
            }
        }
        catch (System.SystemException ex)
        {
            Log.e("LotteryData::OnServerTimeNotify " + ex);
        }
    }

    #region favourable lottery reward
    /// <summary>
    /// The pool sent is always the diamond lottery type, followed by the given fellowId and
    /// favourableValue.
    /// </summary>
    [NoToLua]
    public void RequestLotteryFavourableReward(int fellowId, int favourableValue)
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("lottery_favourable_reward", new object[] { (int)LotteryType.LOTTERY_TYPE_DIAMOND, fellowId, favourableValue }, OnRequestLotteryFavourableReward);
    }

    [NoToLua]
    private void OnRequestLotteryFavourableReward(JSONObject response)
    {
        mbRequesting = false;

        int retCode = (int)response[0].n;
        if (retCode == (int)ProtoErrorCode.SUCCESS)
        {
            if (mFavourableReward == null)
            {
                mFavourableReward = new List<VirtualItem>();
            }
            else
            {
                // Reusing the list replaces the previous rewards instead of adding to them.
                mFavourableReward.Clear();
            }

            JSONObject jsonData = response[1];
            JSONObject jsonList = jsonData[0];
            if (jsonList != null && jsonList.Count > 0)
            {
                int i;
                for (i = 0; i < jsonList.Count; ++i)
                {
                    // Elsewhere in this class VirtualItem.Creator takes id, type and count, so
                    // here entry index 1 is passed as the id, 0 as the type and 2 as the count.
                    mFavourableReward.Add(VirtualItem.Creator((int)jsonList[i][1].n, (int)jsonList[i][0].n, (int)jsonList[i][2].n));
                }
            }

            int totalFavourableExps = (int)jsonData[2].n;
            mTotalFavourableExp = totalFavourableExps;
        }

        // Dispatched on success and on failure alike, carrying the result code.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, retCode));
    }

    /// <summary>
    /// Builds actors from the favourable table row for the highest threshold the given value
    /// reaches; an empty list comes back when the row is missing or has no items.
    /// </summary>
    [NoToLua]
    public List<PlayerActor> GetPlayerActorListByFavourable(int currentFavourable)
    {
        List<PlayerActor> actorList = new List<PlayerActor>();

        Dictionary<int, TableBase> favourableTable = DataTableMgr.Instance.GetTableByName("lottery_favourable");

        int favourableKey = GetCurrentFavourableMaxValue(currentFavourable);
        LotteryFavourableTable data = DataTableMgr.Instance.GetLotteryFavourableTable(favourableKey);

        if (data != null && data.AddItemList != null)
        {
            foreach (var item in data.AddItemList)
            {
                if (item.Type == (int)ItemType.ACTOR)
                {
                    PlayerActor actor = PlayerActor.CreatePlayerActor(item.ID);
                    if (actor != null)
                    {
                        actorList.Add(actor);
                    }
                }
                else if (item.Type == (int)EItemType.FELLOW)
                {
                    // Fellow items are offset by 10000 before the actor is created, so item id
                    // 10025 creates actor 25.
                    PlayerActor actor = PlayerActor.CreatePlayerActor(item.ID - 10000);
                    if (actor != null)
                    {
                        actorList.Add(actor);
                    }
                }
            }
        }

        return actorList;
    }

    /// <summary>
    /// Returns the largest lottery_favourable key not above currentFavourable; with keys 100, 200
    /// and 500, a value of 250 gives 200 and 50 gives 100, the smallest key, while an empty table
    /// gives 0.
    /// </summary>
    [NoToLua]
    public int GetCurrentFavourableMaxValue(int currentFavourable)
    {
        Dictionary<int, TableBase> favourableTable = DataTableMgr.Instance.GetTableByName("lottery_favourable");

        List<int> keyList = new List<int>();
        foreach (KeyValuePair<int, TableBase> item in favourableTable)
        {
            keyList.Add(item.Key);
        }

        keyList.Sort();

        int currentMaxValue = 0;
        if (keyList.Count > 0)
        {
            currentMaxValue = keyList[0];
        }

        // The keys are sorted ascending, so the last key that matches is the largest one reached.
        foreach (var item in keyList)
        {
            if (currentFavourable >= item)
            {
                currentMaxValue = item;
            }
        }
        return currentMaxValue;
    }
    #endregion

    #region lottery reward test
    /// <summary>
    /// Groups the items of one type by quality for the given pool; an empty dictionary comes back
    /// when nothing matches.
    /// </summary>
    [NoToLua]
    public Dictionary<int, List<VirtualItem>> GetItemsByType(int boxType, int itemType)
    {
        Dictionary<int, List<VirtualItem>> dict = new Dictionary<int, List<VirtualItem>>();
        List<VirtualItem> items = GetAllItemsByType(boxType);
        if (items == null)
        {
            return dict;
        }

        foreach (var item in items)
        {
            if (item.Type == itemType)
            {
                if (!dict.ContainsKey(item.Quality))
                {
                    dict.Add(item.Quality, new List<VirtualItem>());
                }
                dict[item.Quality].Add(item);
            }
        }

        return dict;
    }

    /// <summary>
    /// Returns the smallest distinct first value among the SpecialGroup entries, or -1 if there are
    /// none; entries starting 10, 30 and 10 give 10.
    /// </summary>
    [NoToLua]
    public int GetDiamondNecessarilyFellowCount(int boxType = (int)LotteryType.LOTTERY_TYPE_DIAMOND)
    {
        LotteryGroupTable.stLotteryGroupItem data = GetLotteryGroupItemByType(boxType);
        List<int> countList = new List<int>();

        foreach (List<int> item in data.SpecialGroup)
        {
            if (!countList.Contains(item[0]))
            {
                countList.Add(item[0]);
            }
        }

        countList.Sort();

        return countList.Count <= 0 ? -1 : countList[0];
    }

    /// <summary>
    /// Same reduction as above over the Favourable entries: the smallest first value, or -1 when
    /// the list is empty.
    /// </summary>
    [NoToLua]
    public int GetBaseFavourableCount(int boxType = (int)LotteryType.LOTTERY_TYPE_DIAMOND)
    {
        LotteryGroupTable.stLotteryGroupItem data = GetLotteryGroupItemByType(boxType);
        List<int> valueList = new List<int>();

        foreach (List<int> item in data.Favourable)
        {
            if (!valueList.Contains(item[0]))
            {
                valueList.Add(item[0]);
            }
        }

        valueList.Sort();

        return valueList.Count <= 0 ? -1 : valueList[0];
    }

    /// <summary>
    /// Collects the normal group id and each special group's second value, expands these through
    /// the item-group table's sub-groups, then reads the item table rows, keeping one item per
    /// ItemID created with count 1.
    /// </summary>
    [NoToLua]
    private List<VirtualItem> GetAllItemsByType(int boxType)
    {
        List<VirtualItem> items = new List<VirtualItem>();
        LotteryGroupTable.stLotteryGroupItem data = GetLotteryGroupItemByType(boxType);
        if (data == null)
        {
            return items;
        }

        List<int> normalGroupList = new List<int>();
        if (!normalGroupList.Contains(data.NormalGroupId))
        {
            normalGroupList.Add(data.NormalGroupId);
        }
        foreach (List<int> item in data.SpecialGroup)
        {
            if (!normalGroupList.Contains(item[1]))
            {
                normalGroupList.Add(item[1]);
            }
        }

        Dictionary<int, VirtualItem> itemDict = new Dictionary<int, VirtualItem>();

        LotteryItemTable itemTable;
        LotteryItemGroupTable itemGroupTable;

        List<int> itemGroupList = new List<int>();

        foreach (int item in normalGroupList)
        {
            itemGroupTable = DataTableMgr.Instance.GetLotteryItemGroupTable(item);
            if (itemGroupTable != null && itemGroupTable.SubGroupIdList != null)
            {
                foreach (var itemGroup in itemGroupTable.SubGroupIdList)
                {
                    if (!itemGroupList.Contains(itemGroup))
                    {
                        itemGroupList.Add(itemGroup);
                    }
                }
            }
        }

        foreach (int item in itemGroupList)
        {
            itemTable = DataTableMgr.Instance.GetLotteryItemTable(item);
            if (itemTable != null)
            {
                foreach (var actorId in itemTable.data)
                {
                    if (!itemDict.ContainsKey(actorId.ItemID))
                    {
                        itemDict.Add(actorId.ItemID, VirtualItem.Creator(actorId.ItemID, actorId.ItemType, 1));
                    }
                }
            }
        }

        // Result order follows the dictionary's enumeration, not the table order.
        foreach (KeyValuePair<int, VirtualItem> item in itemDict)
        {
            items.Add(item.Value);
        }


        itemDict.Clear();
        itemDict = null;

        itemGroupList.Clear();
        itemGroupList = null;

        return items;
    }

    /// <summary>
    /// Picks the row for the highest level key not above the player's level, then within it the
    /// highest VIP key not above the player's VIP level; with level keys 1, 20 and 40 and player
    /// level 25, level 20 is used.
    /// </summary>
    [NoToLua]
    public LotteryGroupTable.stLotteryGroupItem GetLotteryGroupItemByType(int type)
    {
        LotteryGroupTable lotteryGroupTable = DataTableMgr.Instance.GetLotteryGroupTable(type);

        LotteryGroupTable.stLotteryGroupItem defaultItem = null;

        if (lotteryGroupTable != null)
        {
            LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;

            int level = 0;
            foreach (KeyValuePair<int, Dictionary<int, LotteryGroupTable.stLotteryGroupItem>> item in lotteryGroupTable.Items)
            {
                if (playerInfo.Level >= item.Key && item.Key >= level)
                {
                    level = item.Key;
                }
            }

            Dictionary<int, LotteryGroupTable.stLotteryGroupItem> data = null;
            lotteryGroupTable.Items.TryGetValue(level, out data);

            // If no level key fits, level stays 0, and a table without key 0 returns null here.
            if (data == null)
            {
                return defaultItem;
            }

            int vipLevel = 0;
            foreach (KeyValuePair<int, LotteryGroupTable.stLotteryGroupItem> item in data)
            {
                if (playerInfo.VIPLv >= item.Key && item.Key >= vipLevel)
                {
                    vipLevel = item.Key;
                }
            }

            data.TryGetValue(vipLevel, out defaultItem);

            return defaultItem;
        }

        return defaultItem;
    }

    /// <summary>
    /// Only the first consume entry is used; null comes back when the group or its consume list is
    /// missing or empty.
    /// </summary>
    [NoToLua]
    public VirtualItem GetConsumeItemByType(int type)
    {
        VirtualItem item = null;
        LotteryGroupTable.stLotteryGroupItem lotteryGroupItem = GetLotteryGroupItemByType(type);

        if (lotteryGroupItem != null && lotteryGroupItem.ConsumeItemList != null && lotteryGroupItem.ConsumeItemList.Length > 0)
        {
            item = VirtualItem.Creator(lotteryGroupItem.ConsumeItemList[0].ID, lotteryGroupItem.ConsumeItemList[0].Type, lotteryGroupItem.ConsumeItemList[0].Count);
        }

        return item;
    }
    #endregion

    /// <summary>
    /// Reads the local player's lottery data through GameMgr rather than this instance's fields,
    /// and reports true when the conjure function is open and either gold or diamond has free draws
    /// and a TimeSync result of at least 1.
    /// </summary>
    public bool IsShowFree()
    {
        bool ret = false;

        if (!UIManager.Instance.CheckFunction(UIFunctionDef.FUNCTIONID_CONJURE))
        {
            return ret;
        }

        LotteryData playerLottery = GameMgr.Instance.LocalPlayerInfo.Lottery;

        // With no free draws in either pool, it returns before any TimeSync work is done.
        if (playerLottery.FreeGoldCount == 0 && playerLottery.FreeDiamondCount == 0)
        {
            return ret;
        }

        TimeSync syncGoldTime = new TimeSync();
        TimeSync syncDiamondTime = new TimeSync();

        syncGoldTime.LastTimeSeconds = playerLottery.FreeGoldLastTime;
        syncGoldTime.IntervalSec = TimeInfo.LOTTERY_GOLD;

        syncDiamondTime.LastTimeSeconds = playerLottery.FreeDiamondLastTime;
        syncDiamondTime.IntervalSec = TimeInfo.LOTTERY_DIAMOND;

        int goldFreePerTime = syncGoldTime.AdjustLastTime();
        int diamondFreePerTime = syncDiamondTime.AdjustLastTime();

        if (goldFreePerTime >= 1 && playerLottery.FreeGoldCount > 0)
        {
            ret = true;
        }

        if (diamondFreePerTime >= 1 && playerLottery.FreeDiamondCount > 0)
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Returns FAILED at once while any request is pending; SUCCESS only means the request was
    /// sent, and the outcome arrives later as EID_LOTTERY_ITEM.
    /// </summary>
    public int RequestLotterty(int lotteryType, int lotteryCnt, int replaceFlag)
    {
        if (mbRequesting)
        {
            return (int)ProtoErrorCode.FAILED;
        }

        mbRequesting = true;
        mCurrentLotteryType = lotteryType;

        ProtocolProxy.Request<ProtoGetLotteryInfo>("get_lottery_info", new object[] { lotteryType, lotteryCnt, replaceFlag }, OnProtoGetLotteryInfo, false);
        return (int)ProtoErrorCode.SUCCESS;
    }

    private void OnProtoGetLotteryInfo(ProtoGetLotteryInfo response)
    {
        mbRequesting = false;

        if (response.Result == (int)ProtoErrorCode.SUCCESS)
        {
            // Each consumed item is written to the inventory with the count the server reports.
            foreach (ProtoItemInfo itemInfo in response.consumes)
            {
                GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(VirtualItem.Creator(itemInfo.item_id, itemInfo.item_type, itemInfo.item_num));
            }

            // The type comes from mCurrentLotteryType because the response does not say which pool it
            // belongs to.
            if (mCurrentLotteryType == TypeGoldOne || mCurrentLotteryType == TypeGoldTen)
            {
                FreeGoldCount = response.lotteryBox.FreeNum;
                // The same +1 as in the status read is applied to the draw result.
                FreeGoldLastTime = response.lotteryBox.LotteryUpdateTime + 1;
                TotalGoldCount = response.lotteryBox.TotalNum;
                GoldFavourableExp = response.lotteryBox.TotalFavourableExp;
            }
            else if (mCurrentLotteryType == TypeDiamondOne || mCurrentLotteryType == TypeDiamondTen)
            {
                FreeDiamondCount = response.lotteryBox.FreeNum;
                FreeDiamondLastTime = response.lotteryBox.LotteryUpdateTime + 1;
                TotalDiamondCount = response.lotteryBox.TotalNum;
                DiamondFavourableExp = response.lotteryBox.TotalFavourableExp;

                // The draw counter grows by 1 for a single diamond draw and by 10 for any other
                // diamond type.
                if (mCurrentLotteryType == TypeDiamondOne)
                {
                    GameMgr.Instance.LocalPlayerInfo.drawCardNum = GameMgr.Instance.LocalPlayerInfo.drawCardNum + 1;
                    Log.d("此时已抽卡数为" + GameMgr.Instance.LocalPlayerInfo.drawCardNum);
                }
                else
                {
                    GameMgr.Instance.LocalPlayerInfo.drawCardNum = GameMgr.Instance.LocalPlayerInfo.drawCardNum + 10;
                    Log.d("此时已抽卡数为" + GameMgr.Instance.LocalPlayerInfo.drawCardNum);
                }

            }
            else if (mCurrentLotteryType == (int)LotteryType.LOTTERY_TYPE_PHOTO)
            {
                // Photo draws update the photo pool; as when the status is read, the photo pool
                // never carries a countdown.
                mPhotoLotterBox.FreeNum = response.lotteryBox.FreeNum;
                mPhotoLotterBox.LotteryUpdateTime = 0;
                mPhotoLotterBox.TotalNum = response.lotteryBox.TotalNum;
                PhotoFavourableExp = response.lotteryBox.TotalFavourableExp;
            }

            // The overall favourable experience is replaced after every successful draw, whatever
            // the pool.
            TotalFavourableExp = response.totalFavourableExps;

            // The lottery_type_4 preference is set and saved the first time this type succeeds, so
            // submitFreeGameData runs once per stored preferences.
            if (!UnityEngine.PlayerPrefs.HasKey("lottery_type_4") && mCurrentLotteryType == (int)LotteryType.LOTTERY_TYPE_DIAMOND10)
            {
                UnityEngine.PlayerPrefs.SetInt("lottery_type_4", 1);
                UnityEngine.PlayerPrefs.Save();

                GameMgr.Instance.submitFreeGameData("lottery", mCurrentLotteryType.ToString());
            }
        }

        // The whole response object is dispatched for success and failure, and consumers check its
        // Result themselves.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_LOTTERY_ITEM, response));
    }
}
