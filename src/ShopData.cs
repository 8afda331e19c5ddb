/*
 * Keeps the client's shop state: which shops to list, the goods in each shop, refresh counters and
 * refresh hours, and the purchase and refresh calls to the server. Each Request method sets the
 * shared mbRequesting flag and stores its context (shop type, refresh type, bought item) in
 * fields, and the matching callback reads that context back. So at most one request is in flight
 * at a time. Callbacks rebuild the per-shop dictionaries and then dispatch EID_SHOP_LIST_INFO with
 * the result code, so screens re-read through GetShopItems and the counter getters. After Dispose
 * the dictionaries are null, so no other member may be used.
 */
using System;
using System.Collections.Generic;

public class ShopData
{
    public const int TypeWholesale = 1;

    public const int TypeExpedition = 2;
    //竞技场
    public const int TypeArena = 3;
    //公会
    public const int TypeGuild = 4;
    //宝箱
    public const int TypeBox = 5;
    //英雄商店
    public const int TypeFellow = 6;
    //冒险
    public const int TypeAdventure = 7;
    //远征珍宝商店
    public const int TypeTreasure = 8;
    //公会商店(战功)
    public const int TypeGuildAchievement = 9;
    //联盟战商店
    public const int TypeGuildFight = 10;
    //全球竞技场
    public const int TypeCrossServiceArena = 11;
    //钻石商店
    public const int TypeDiamond = 12;
    //金钱商店
    public const int TypeGold = 13;

    public const int REFRESH_CREDIT_ID = 80;

    /// <summary>
    /// Synced clock whose LastTimeSeconds is set from the server's shop-list reply.
    /// </summary>
    private TimeSync mTimeClock;
    public TimeSync TimeClock
    {
        get { return mTimeClock; }
    }
    private List<ShopInfoStruct> mShopInfoList;
    /// <summary>
    /// Built once on first read from the "shop" table and cached for the life of this object. Each
    /// entry takes its shop type from the table key. Later changes to the table are not picked up.
    /// </summary>
    public List<ShopInfoStruct> ShopInfoList
    {
        get
        {
            if (mShopInfoList == null)
            {
                mShopInfoList = new List<ShopInfoStruct>();
                Dictionary<int, TableBase> dic = DataTableMgr.Instance.GetTableByName("shop");
                if (dic != null)
                {
                    foreach (KeyValuePair<int, TableBase> pair in dic)
                    {
                        int key = pair.Key;
                        ShopTable value = pair.Value as ShopTable;
                        // Rows with ShopIndex 0 or below are left out, so they never appear in any
                        // tab list.
                        if (value.ShopIndex > 0)
                        {
                            ShopInfoStruct shopInfo = new ShopInfoStruct();
                            shopInfo.shopType = key;
                            shopInfo.shopGroupID = value.ShowGroupId;
                            shopInfo.shopIndex = value.ShopIndex;
                            shopInfo.shopOpenFunctionID = value.FunctionId;
                            shopInfo.shopName = value.ShopName;
                            mShopInfoList.Add(shopInfo);
                        }
                    }
                }
            }
            return mShopInfoList;
        }
    }

    //商品列表，每种商店分类
    private Dictionary<int, List<ShopItem>> mClassifiedItems;

    //商品刷新时间
    private Dictionary<int, List<int>> mClassifiedRefreshTime;

    /// <summary>
    /// Shop type of the pending list or refresh request. OnRequestShopList and OnRequestShopRefresh
    /// read it back because their replies do not carry the type.
    /// </summary>
    private int mShopType;

    //刷新次数，随服务器返回的商店物品列表下发，再次刷新前不变
    private Dictionary<int, Dictionary<int, int>> mRefreshCount;
    /// <summary>
    /// Per shop, maps refresh kind 0, 1 or 2 to a server-reported count. OnRequestShopList replaces
    /// the whole inner map, and OnRequestShopRefresh updates one key.
    /// </summary>
    public Dictionary<int, Dictionary<int, int>> RefreshCount
    {
        get
        {
            return mRefreshCount;
        }
    }
    /// <summary>
    /// The getter creates an empty dictionary on first read, so callers never get null unless null
    /// was assigned through the setter.
    /// </summary>
    private Dictionary<int,long> mNextRefreshTimeDic;
    public Dictionary<int, long> NextRefreshTimeDic
    {
        set
        {
            mNextRefreshTimeDic=value;
        }
        get
        {
            if(mNextRefreshTimeDic==null)
            {
                mNextRefreshTimeDic = new Dictionary<int, long>();
            }
            return mNextRefreshTimeDic;
        }
    }

    //下一次刷新的时间
    private DateTime mNextRefreshTime;

    /// <summary>
    /// While true, every Request method refuses to start a new call. Callbacks and any connection
    /// event clear it.
    /// </summary>
    private bool mbRequesting = false;

    public bool IsRequesting
    {
        get { return mbRequesting; }
        set {mbRequesting = value;}
    }

    //商品列表是否获取的状态标志位，以便重新登入重置状态
    private bool mbShopListGot = false;
    /// <summary>
    /// Holds a shop type once a list or refresh reply for it has succeeded. RequestShopList uses it
    /// to skip the server, and ResetRequest removes entries.
    /// </summary>
    private Dictionary<int, bool> mdicShopListGot = new Dictionary<int, bool>();

    /// <summary>
    /// The dictionaries must exist before any request callback runs. Registering the connection
    /// listener here means Dispose must run to remove it again.
    /// </summary>
    public ShopData()
    {
        mClassifiedItems = new Dictionary<int, List<ShopItem>>();
        mClassifiedRefreshTime = new Dictionary<int, List<int>>();
        mRefreshCount = new Dictionary<int, Dictionary<int, int>>();
        mTimeClock = new TimeSync();

        AddEventListener();
    }

    private bool mbDisposed = false;

    private void AddEventListener()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);
    }

    /// <summary>
    /// Safe to call more than once because of mbDisposed. Each ShopItem is disposed and its slot
    /// nulled before the lists are cleared. Removing the listener stops EventMgr from calling
    /// OnNetworkingState on a disposed instance.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
            return;

        if (mClassifiedItems != null)
        {
            Dictionary<int, List<ShopItem>>.Enumerator iter = mClassifiedItems.GetEnumerator();
            while (iter.MoveNext())
            {
                var items = iter.Current.Value;
                if (items != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i] != null)
                        {
                            items[i].Dispose();
                            items[i] = null;
                        }
                    }
                    items.Clear();
                }
            }
            iter.Dispose();

            mClassifiedItems.Clear();
            mClassifiedItems = null;
        }

        mClassifiedRefreshTime.Clear();
        mClassifiedRefreshTime = null;

        mRefreshCount.Clear();
        mRefreshCount = null;

        mdicShopListGot.Clear();
        mdicShopListGot = null;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnNetworkingState);
        mbDisposed = true;
    }

    /// <summary>
    /// Clears the busy flag on any connection event. Without this, a request whose reply never
    /// comes would leave mbRequesting true, and every later request would return IN_CD_TIME.
    /// </summary>
    private void OnNetworkingState(CoreEvent evt)
    {
        mbRequesting = false;
    }
    //主界面显示的商品
    public List<ShopItem> GetShopItems(int shopType)
    {
        // Returns null for a shop whose list has not been fetched yet, so callers must check for
        // it.
        List<ShopItem> items = null;
        mClassifiedItems.TryGetValue(shopType, out items);
        return items;
    }

    /// <summary>
    /// Adds the three counters, taking a missing key as 0. For example, {0:1, 1:2} gives 3, and an
    /// unknown shop gives 0.
    /// </summary>
    public int GetTotalRefreshCount(int shopType)
    {
        int freeRefreshCount = 0;
        int costDiamondRefreshCount = 0;
        int advertisementRefreshCount = 0;
        Dictionary<int, int> dicRefresh;
        if (mRefreshCount.TryGetValue(shopType, out dicRefresh))
        {
            if (!dicRefresh.TryGetValue(0, out freeRefreshCount))
            {
                freeRefreshCount = 0;
            }
            if(!dicRefresh.TryGetValue(1, out costDiamondRefreshCount))
            {
                costDiamondRefreshCount = 0;
            }
            if (!dicRefresh.TryGetValue(2, out advertisementRefreshCount))
            {
                advertisementRefreshCount = 0;
            }
        }
        return freeRefreshCount + costDiamondRefreshCount + advertisementRefreshCount;
    }

    /// <summary>
    /// Finds the shop table row for shopType, then lists every shop in that row's display group, in
    /// descending ShopIndex order.
    /// </summary>
    public List<int> GetShopTypesByShopType(int shopType)
    {
        // Reading ShopInfoList first guarantees that mShopInfoList is built. The loop below uses
        // the field directly.
        SortShopInfo(ShopInfoList);
        List<int> shopTypes = new List<int>();
        ShopTable tmpTable = DataTableMgr.Instance.GetShopTable(shopType);
        if (tmpTable != null)
        {
            LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
            int groupID = tmpTable.ShowGroupId;
            // Group 0 is treated as group 1. Below, shops whose own group is 0 match every group.
            if(groupID == 0)
            {
                groupID = 1;
            }
            for (int i = 0; i < mShopInfoList.Count; i++)
            {
                ShopInfoStruct shopInfo = mShopInfoList[i];
                // These four shop types are never offered as tabs here, whatever their group.
                if (shopInfo.shopType == ShopData.TypeGuildAchievement || shopInfo.shopType == ShopData.TypeGuildFight || shopInfo.shopType == ShopData.TypeGold || shopInfo.shopType == ShopData.TypeDiamond)
                    continue;
                if (shopInfo.shopGroupID == groupID||shopInfo.shopGroupID==0)
                {
                    if (UIManager.Instance.CheckFunction(shopInfo.shopOpenFunctionID))
                    {
                        // The guild shop is listed only while the player's GuildID is non-zero.
                        // Every other shop needs only its open-function check.
                        if (shopInfo.shopType == ShopData.TypeGuild)
                        {
                            if (info.GuildID != 0)
                            {
                                shopTypes.Add(shopInfo.shopType);
                            }
                        }
                        else
                        {
                            shopTypes.Add(shopInfo.shopType);
                        }
                    }
                }
            }
        }
        return shopTypes;
    }

    /// <summary>
    /// Same filtering as GetShopTypesByShopType, but the group id is given directly. An empty list
    /// comes back when nothing matches.
    /// </summary>
    public List<int> GetShopTypesByGroupType(int groupID)
    {
        SortShopInfo(ShopInfoList);
        if (groupID == 0)
        {
            groupID = 1;
        }
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
        List<int> shopTypes = new List<int>();
        for (int i = 0; i < mShopInfoList.Count; i++)
        {
            ShopInfoStruct shopInfo = mShopInfoList[i];
            if (shopInfo.shopType == ShopData.TypeGuildAchievement || shopInfo.shopType == ShopData.TypeGuildFight || shopInfo.shopType == ShopData.TypeGold || shopInfo.shopType == ShopData.TypeDiamond)
                continue;
            if (shopInfo.shopGroupID == groupID || shopInfo.shopGroupID == 0)
            {
                if (UIManager.Instance.CheckFunction(shopInfo.shopOpenFunctionID))
                {
                    if (shopInfo.shopType == ShopData.TypeGuild)
                    {
                        if (info.GuildID != 0)
                        {
                            shopTypes.Add(shopInfo.shopType);
                        }
                    }
                    else
                    {
                        shopTypes.Add(shopInfo.shopType);
                    }
                }
            }
        }
        return shopTypes;
    }
    /// <summary>
    /// Exchange sort that sorts in place into descending shopIndex. For example, indexes [1, 3, 2]
    /// become [3, 2, 1]. Each struct is read fresh from the list on each pass, so the swaps stay
    /// consistent.
    /// </summary>
    private void SortShopInfo(List<ShopInfoStruct> shopList)
    {
        for (int i = 0; i < shopList.Count-1;i++ )
        {
            for(int j=i+1;j< shopList.Count;j++)
            {
                ShopInfoStruct info1 = shopList[i];
                ShopInfoStruct info2 = shopList[j];
                if(info1.shopIndex<info2.shopIndex)
                {
                    ShopInfoStruct tempInfo = info1;
                    shopList[i] = info2;
                    shopList[j] = tempInfo;
                }
            }
        }
    }
    //购买商品
    private ShopItem buyShopItem = null;
    /// <summary>
    /// Looks up the displayed item by its list position and remembers it in buyShopItem so the
    /// reply can mark it sold. The request sends the item's server-side Index, not the list
    /// position.
    /// </summary>
    public int SellItem(int shopType, int index, int count)
    {
        List<ShopItem> items = null;
        mClassifiedItems.TryGetValue(shopType, out items);
        if (items == null || items.Count == 0)
        {
            return (int)EResult.FAIL_PARAM_INVALID;
        }
        buyShopItem = items[index];

        return RequestSellItem(shopType, buyShopItem.Index, count);
    }

    /// <summary>
    /// Exchange sort into ascending Type, in place. Items with equal Type may change their relative
    /// order. A null list is ignored.
    /// </summary>
    public void SortShopItems(List<ShopItem> items)
    {
        if (items == null)
            return;

        for (int i = 0; i < items.Count - 1; i++)
        {
            for (int j = i + 1; j < items.Count; j++)
            {
                if (items[i].Type > items[j].Type)
                {
                    ShopItem tmpItem = items[i];
                    items[i] = items[j];
                    items[j] = tmpItem;
                }
            }
        }
    }
    //免费刷新次数
    public int GetFreeFreshCnt(int shopType)
    {
        // The allowance is the table's FreeRefreshNum plus a VIP bonus chosen by shop type. For
        // example, FreeRefreshNum 2 with ArenaShopCnt 1 gives 3 for the arena shop. Types with no
        // branch below get no bonus, and an unknown shop gives 0.
        ShopTable table = DataTableMgr.Instance.GetShopTable(shopType);
        if (table != null)
        {
            int onTimeNum = 0;
            RoleVipLevelTable vipLeve = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
            if (table != null)
            {
                if (shopType == ShopData.TypeTreasure)
                {
                    onTimeNum = vipLeve.TreasureShopCnt;
                }
                else if (shopType == ShopData.TypeCrossServiceArena)
                {
                    onTimeNum = vipLeve.GobalArenaShopCnt;
                }
                else if (shopType == ShopData.TypeAdventure)
                {
                    onTimeNum = vipLeve.AdventureShopCnt;
                }
                else if (shopType == ShopData.TypeWholesale)
                {
                    onTimeNum = vipLeve.NormalShopCnt;
                }
                else if (shopType == ShopData.TypeFellow)
                {
                    onTimeNum = vipLeve.HeroShopCnt;
                }
                else if (shopType == ShopData.TypeArena)
                {
                    onTimeNum = vipLeve.ArenaShopCnt;
                }
                else if (shopType == ShopData.TypeGuild)
                {
                    onTimeNum = vipLeve.AllianceShopCnt;
                }
                else if (shopType == ShopData.TypeGuildFight)
                {
                    onTimeNum = vipLeve.AllianceWarShopCnt;
                }
                else if (shopType == ShopData.TypeExpedition)
                {
                    onTimeNum = vipLeve.GobalYuanzhengShopCnt;
                }
            }
            return table.FreeRefreshNum + onTimeNum;
        }
        return 0;
    }
    //拥有的免费刷新次数
    public int GetHaveFreeCnt(int shopType)
    {
        // Reads key 0 of the shop's counters. It is 0 when the shop has no counters or no key 0.
        int freeRefreshCount = 0;
        Dictionary<int, int> dicRefresh;
        if (mRefreshCount.TryGetValue(shopType, out dicRefresh))
        {
            dicRefresh.TryGetValue(0, out freeRefreshCount);
        }
        return  freeRefreshCount;        
    }
    //某个商店是否可以免费刷新
    public bool CanFreeFresh(int shopType)
    {
        int freeRefreshCount = 0;
        Dictionary<int, int> dicRefresh;
        if (mRefreshCount.TryGetValue(shopType, out dicRefresh))
        {
            dicRefresh.TryGetValue(0, out freeRefreshCount);
        }
        int totalRefreshCount = GetFreeFreshCnt(shopType);        
        // Key 0 is compared as the number already used. With an allowance of 3 and 3 used, the
        // result is false.
        return totalRefreshCount > freeRefreshCount;
    }
    //得到下一个刷新时间（秒）
    public long GetNextRefreshTime(int shopType)
    {
        // Refresh hours come from ShopCostInfo and are stored by OnRequestShopList. A shop without
        // them returns the fixed value 15 instead of a time.
        List<int> refreshTimes;
        mClassifiedRefreshTime.TryGetValue(shopType, out refreshTimes);

        if (refreshTimes == null || refreshTimes.Count == 0)
        {
            return (long)15;
        }

        // Takes the first listed hour that has not passed yet, so the hours must be in ascending
        // order. With [5, 21], 10:00 gives today 21:00, and 22:00 matches none, so tomorrow 05:00
        // is used. The result is whole seconds of DateTime ticks plus one.
        for (int i = 0; i < refreshTimes.Count; i++)
        {
            DateTime refreshTime = TimeSync.LocalToday;
            int hour = refreshTimes[i];
            refreshTime = refreshTime.AddHours(hour);
            if (TimeSync.LocalDateTime <= refreshTime)
            {
                mNextRefreshTime = refreshTime;
                return refreshTime.Ticks / TimeSpan.TicksPerSecond + 1;
            }
        }

        // Every hour today has passed, so the first listed hour of the next day is used. Like the
        // early return, this also updates mNextRefreshTime, which RequestShopList checks.
        DateTime nextRefreshTime = TimeSync.LocalToday;
        nextRefreshTime = nextRefreshTime.AddDays(1.0);
        if (refreshTimes.Count > 0)
        {
            int firstHour = refreshTimes[0];
            nextRefreshTime = nextRefreshTime.AddHours(firstHour);
        }

        mNextRefreshTime = nextRefreshTime;
        return nextRefreshTime.Ticks / TimeSpan.TicksPerSecond + 1;
    }
    //得到最近一次刷新时间（秒）
    public long GetLastRefreshTime(int shopType)
    {
        // Returns the latest listed hour today that has already passed. It uses the same 15
        // fallback and the same seconds-plus-one scale as GetNextRefreshTime.
        List<int> refreshTimes;
        mClassifiedRefreshTime.TryGetValue(shopType, out refreshTimes);

        if (refreshTimes == null || refreshTimes.Count == 0)
        {
            return (long)15;
        }

        // Starts at the current time, so before the first listed hour (03:00 with [5, 21]) the
        // current time itself is returned. At 10:00 the loop returns today 05:00.
        DateTime relaxRefreshTime = TimeSync.LocalDateTime;
        for (int i = 0; i < refreshTimes.Count; i++)
        {
            DateTime refreshTime = TimeSync.LocalToday;
            int hour = refreshTimes[i];
            refreshTime = refreshTime.AddHours(hour);
            if (TimeSync.LocalDateTime > refreshTime)
            {
                relaxRefreshTime = refreshTime;
            }
            else
            {
                return relaxRefreshTime.Ticks / TimeSpan.TicksPerSecond + 1;
            }
        }

        DateTime lastRefreshTime = TimeSync.LocalToday;
        lastRefreshTime = lastRefreshTime.AddDays(-1.0);
        if (refreshTimes.Count > 0)
        {
            int lastHour = refreshTimes[refreshTimes.Count - 1];
            lastRefreshTime = lastRefreshTime.AddHours(lastHour);
        }

        return lastRefreshTime.Ticks / TimeSpan.TicksPerSecond + 1;
    }

    /// <summary>
    /// Shop type of the pending purchase. OnProtoBuyShopGoods reads it to choose between counting
    /// purchases and marking the item sold.
    /// </summary>
    private int mCurrentSellShopType;      //当前购买的商店类型
    private int mBuyNum;//当前买的数量
    /// <summary>
    /// Returns IN_CD_TIME without sending anything while another request is pending. Otherwise it
    /// stores the quantity and shop type for the reply before sending.
    /// </summary>
    public int RequestSellItem(int shopType, int index, int buyNum)
    {
        if (mbRequesting)
        {
            return (int)EResult.IN_CD_TIME;
        }
        mBuyNum = buyNum;
        mbRequesting = true;
        mCurrentSellShopType = shopType;
        ProtocolProxy.Request<ProtoBuyShopGoods>("buy_shop_goods", new object[] { shopType, index, buyNum }, OnProtoBuyShopGoods);
    
        return (int)EResult.SUCCESS;
    }

	/// <summary>
	/// Runs on the purchase reply. Result 0 means success. The event carrying the code is
	/// dispatched for both success and failure, so screens always leave their waiting state.
	/// </summary>
	private void OnProtoBuyShopGoods(ProtoBuyShopGoods response)
	{
        mbRequesting = false;
        int code = response.Result;
        if (code == 0)//成功
        {
            // buyShopItem is the same ShopItem object held in mClassifiedItems, so changes made
            // here show in GetShopItems without re-fetching.
            if (buyShopItem != null)
            {
                //根据商店类型反馈商店中物品是否已卖缺
                if (mCurrentSellShopType == ShopData.TypeGuildFight ||
                    mCurrentSellShopType == ShopData.TypeGuild ||
                    mCurrentSellShopType == ShopData.TypeGuildAchievement ||
                    mCurrentSellShopType == ShopData.TypeWholesale ||mCurrentSellShopType==ShopData.TypeGold||mCurrentSellShopType==ShopData.TypeDiamond||
                    mCurrentSellShopType == ShopData.TypeAdventure)
                {
                    // Limited shops count purchases and clamp to the limit. With limit 5, 3
                    // already bought and 4 more, the count becomes 7, is clamped to 5, and the
                    // item is sold. Other shops mark the item sold after one purchase.
                    buyShopItem.HasBuyNum += mBuyNum;
                    if (buyShopItem.HasBuyNum > buyShopItem.BuyItemMaxNum)
                    {
                        buyShopItem.HasBuyNum = buyShopItem.BuyItemMaxNum;
                    }
                    buyShopItem.IsSold = buyShopItem.HasBuyNum >= buyShopItem.BuyItemMaxNum;
                }
                else
                {
                    buyShopItem.IsSold = true;
                }
                //界面直接从数据里面取出所需物品的数据，通过hadSold刷新界面
                buyShopItem = null;
            }            
            // Each currency entry is applied first. Then the items are shown, using the difference
            // computed by GetDiffRewardsForShow, and added to the player by ProcessReward.
            for (int i = 0; i < response.moneyItems.Length; i++)
            {
                RewardProcess.ProcessCurrency(response.moneyItems[i].item_id, response.moneyItems[i].item_num);
            }

            ProtoItemInfo[] reward =  RewardProcess.GetDiffRewardsForShow(response.items,null,RewardFrom.Buy);
            UIMessage.Instance.MessagePopUp(Array.ConvertAll<ProtoItemInfo,VirtualItem>(reward,(ProtoItemInfo a) =>
                                                                                         {
                                                                                            return VirtualItem.Creator(a.item_id,a.item_type,a.item_num);
                                                                                         }));
            RewardProcess.ProcessReward(RewardFrom.Buy,response.items);
        }
        else            //交易失败，清除初始化界面时所锁定的物品
        {
            buyShopItem = null;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHOP_LIST_INFO, code));
	}

    /// <summary>
    /// JSON-style purchase reply. Element 0 is the code. Under element 1 come the bought item as
    /// [type, id, quantity], the currency id, its new balance, and an equipment entry.
    /// </summary>
    private void OnRequestSellItem(JSONObject response)
    {
        mbRequesting = false;
        int code = (int)response[0].n;
        if (code == 0)
        {
            if (buyShopItem != null)
            {
                //根据商店类型反馈商店中物品是否已卖缺
                if (mCurrentSellShopType != ShopData.TypeArena &&
                    mCurrentSellShopType != ShopData.TypeGuild &&
                    mCurrentSellShopType != ShopData.TypeGuildAchievement)
                {
                    buyShopItem.IsSold = true;
                }
                //界面直接从数据里面取出所需物品的数据，通过hadSold刷新界面
                buyShopItem = null;
            }

            JSONObject itemsData = response[1][0];
            int moneyType = (int)response[1][1].n;
            int moneyValue = (int)response[1][2].n;
            JSONObject newEquip = response[1][3];
            LocalPlayerInfoData myInfo = GameMgr.Instance.LocalPlayerInfo;

            //add items
            if (itemsData != null && itemsData.Count != 0)  //此处的itemNum指的是购买某商品的数量而不是一个物体的数量栈
            {
                int type = (int)itemsData[0].n;
                int id = (int)itemsData[1].n;
                int quantity = (int)itemsData[2].n;
                myInfo.Inventory.SetItem(id, type, quantity);
            }

            // The server sends the new balance, not a delta, so it is assigned directly. Currency
            // ids not listed here leave the player's balances unchanged.
            switch ((EItemID)moneyType)
            {
                case EItemID.GOLD:
                    if (moneyValue != myInfo.Gold)
                    {
                        myInfo.Gold = moneyValue;
                    }
                    break;
                case EItemID.DIAMOND:
                     if (moneyValue != myInfo.Credit)
                     {
                         myInfo.Credit = moneyValue;
                     }
                    break;
                case EItemID.PRESTIGE:
                    if (moneyValue != myInfo.AlliCoin)
                     {
                         myInfo.AlliCoin = moneyValue;
                     }
                    break;
                case EItemID.MEDAL_OF_HONOUR:
                    if (moneyValue != myInfo.ArenaCoin)
                     {
                         myInfo.ArenaCoin = moneyValue;
                     }
                    break;
                case EItemID.WAKE_DUST:
                    if (moneyValue != myInfo.WakeDust)
                     {
                         myInfo.WakeDust = moneyValue;
                     }
                    break;
            }

            //get new Equip
            if (newEquip != null && newEquip.Count != 0)
            {
                GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(newEquip[0].n,(int)newEquip[1].n);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHOP_LIST_INFO, code));
        }
        else            //交易失败，清除初始化界面时所锁定的物品
        {
            buyShopItem = null;
        }
    }

    /// <summary>
    /// Unlike the other Request methods, this returns nothing and silently does nothing while a
    /// request is pending.
    /// </summary>
    public void RequestBuySpecialItem(int id, int count)
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;

        Log.d("buy_special_item:id:{0},count:{1}", id, count);
        GameMgr.Instance.rpc.DesCall("buy_special_item", new object[] { id, count }, OnRequestBuySpecial);
    }

    /// <summary>
    /// On success, the item entry [type, id, count] is put into the inventory, and the two money
    /// values are passed to SetBaseData. On failure, the code goes to the server error handler and
    /// no shop event is sent.
    /// </summary>
    private void OnRequestBuySpecial(JSONObject response)
    {
        mbRequesting = false; 
        int code = (int)response[0].n;
        if (code == 0)
        {
            JSONObject itemsData = response[1][0];
            VirtualItem item = VirtualItem.Creator((int)itemsData[1].n, (int)itemsData[0].n, (int)itemsData[2].n);
            GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(item);

            JSONObject moneyData = response[1][1];
            GameMgr.Instance.LocalPlayerInfo.SetBaseData((int)moneyData[0].n, (int)moneyData[1].n);

            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EEvent.MAIN_UI_STATE_CHANGED, 0));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(code);
        }
    }

    //请求商品列表
    public int RequestShopList(int shopType)
    {
        if (mbRequesting)
        {
            return (int)EResult.IN_CD_TIME;
        }

        // If the list was already fetched and mNextRefreshTime is still ahead, listeners get a
        // SUCCESS event to redraw from cache, but the caller gets FAIL_REPEATED_REQUEST because
        // nothing was sent. mNextRefreshTime is one field for all shops and is only set by
        // GetNextRefreshTime. Until that runs it holds DateTime's minimum, so the server is always
        // asked.
        if ((mdicShopListGot.ContainsKey(shopType)) && (mNextRefreshTime > TimeSync.LocalDateTime))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHOP_LIST_INFO, (int)EResult.SUCCESS));
            return (int)EResult.FAIL_REPEATED_REQUEST;
        }

        mbRequesting = true;
        mShopType = shopType;
        GameMgr.Instance.rpc.DesCall("get_shop_status", new object[] { shopType }, OnRequestShopList);
        return (int)EResult.SUCCESS;
    }

    /// <summary>
    /// Rebuilds one shop from the reply. The shop type is taken from mShopType, which was stored
    /// when the request was sent.
    /// </summary>
    private void OnRequestShopList(JSONObject response)
    {
        int shopType = mShopType;
        mbRequesting = false;
        int code = (int)response[0].n;
        if (code == 0)
        {
            JSONObject dataObj = response[1];

            //刷新次数
            Dictionary<int, int> dicRefresh = new Dictionary<int, int>();
            // The reply stores counters out of order: element 0 goes to key 2, element 2 to key 1
            // and element 4 to key 0. The old inner map is replaced, not merged.
            dicRefresh.Add(2, (int)dataObj[0].n);
            dicRefresh.Add(1, (int)dataObj[2].n);
            dicRefresh.Add(0, (int)dataObj[4].n);
            mRefreshCount.Remove(shopType);
            mRefreshCount.Add(shopType, dicRefresh);

            //时间戳
            mTimeClock.LastTimeSeconds = dataObj[1].n;

            //商品列表
            List<ShopItem> shopItems = new List<ShopItem>();

            // Each entry is [shop item id, count, optional discount, optional object of
            // overrides]. Its position becomes Index, which is what the purchase request sends
            // back.
            JSONObject itemsData = response[1][6];
           
            for (int i = 0; i < itemsData.Count; i++)
            {
                int itemid = (int)itemsData[i][0].n;
                int count = (int)itemsData[i][1].n;
                
                ShopItem shopItem = new ShopItem(itemid);

                if (itemsData[i].Count > 2)
                {
                    // The raw value is divided by ten, so 85 becomes 8.5.
                    shopItem.Discount = (int)itemsData[i][2].n / 10.0F;              
                }

                shopItem.Index = i;

                // Override fields replace what the ShopItem constructor loaded from the table.
                // Cost is rebuilt only when present.
                if (itemsData[i].Count > 3)
                {
                    JSONObject itemData = itemsData[i][3];
                    if (itemData.HasField("ItemID"))
                    {
                        shopItem.ResetItemID(itemData["ItemID"].i);
                    }
                    if (itemData.HasField("ItemNum"))
                    {
                        shopItem.Count = itemData["ItemNum"].i;
                    }
                    if (itemData.HasField("BuyItemMaxNum"))
                    {
                        shopItem.BuyItemMaxNum = itemData["BuyItemMaxNum"].i;
                    }
                    if (itemData.HasField("Cost"))
                    {
                        JSONObject costObj = itemData["Cost"];
                        if(shopItem.Cost == null)
                        {
                            shopItem.Cost = new List<ItemData>();
                        }
                        else
                        {
                            shopItem.Cost.Clear();
                        }
                        for (int j = 0; j < costObj.Count; j++)
                        {
                            JSONObject cost = costObj[j];
                            ItemData tmpData = new ItemData(cost[1].i,cost[0].i,cost[2].i);
                            shopItem.Cost.Add(tmpData);
                        }
                    }
                }
                
                // For limited shop types, count is the number already bought, compared against
                // BuyItemMaxNum. For other shops, any non-zero count means sold.
                if (mShopType == ShopData.TypeGold || mShopType == ShopData.TypeDiamond || mShopType == ShopData.TypeWholesale || mShopType == ShopData.TypeGuild
                    || mShopType == ShopData.TypeGuildAchievement||mShopType==ShopData.TypeGuildFight||mShopType == ShopData.TypeAdventure)
                {
                    shopItem.HasBuyNum = count;
                    shopItem.IsSold = shopItem.HasBuyNum >= shopItem.BuyItemMaxNum;
                }
                else
                {
                    shopItem.IsSold = count == 0 ? false : true;
                }

                // Entries whose table row or item row is missing, or whose table ItemNum is 0, are
                // dropped. Positions can then skip numbers, but Index keeps the server position.
                if (shopItem.IsValid)
                {
                    shopItems.Add(shopItem);
                }
            }

            // Applied before storing, so GetShopItems returns the arena list already reordered.
            if (shopType == ShopData.TypeArena)
            {
                ReSetItemPosition(shopItems);
            }
            mClassifiedItems.Remove(shopType);
            mClassifiedItems.Add(shopType, shopItems);

            //刷新时间
            mClassifiedRefreshTime.Remove(shopType);

            // The old hours are removed first, so a shop missing from ShopCostInfo ends up with
            // none. The time getters then return 15.
            if (ShopCostInfo.Shop.ContainsKey(shopType))
            {
                mClassifiedRefreshTime.Add(shopType, ShopCostInfo.Shop[shopType].RefreshTime);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHOP_LIST_INFO, code));

            // Marked as fetched only after the event, so listeners handling that event still see
            // the previous fetched state.
            mdicShopListGot[shopType] = true;
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHOP_LIST_INFO, code));
        }
    }
    /// <summary>
    /// Only a 12-item list is changed. Positions 3 to 5 are swapped with 6 to 8, so [0..11] becomes
    /// 0, 1, 2, 6, 7, 8, 3, 4, 5, 9, 10, 11.
    /// </summary>
    private void ReSetItemPosition(List<ShopItem> items)
    {
        if(items.Count!=12)
        {
            return;
        }
        for (int i = 0; i < items.Count;i++)
        {
            if ( i== 3 || i== 4 ||  i== 5)
            {
                ShopItem tmpItem = items[i];
                items[i] = items[i + 3];
                items[i + 3] = tmpItem;
            }
        }
    }
    //刷新商品的货币是否足够
    public bool CanRefresh(int shopType, out int currencyCost, out int currencyCostID, bool checkItemType = true)
    {
        // Both outputs are reset first. When false is returned they hold the last cost checked, or
        // 0 if no counters exist.
        LocalPlayerInfoData myInfo = GameMgr.Instance.LocalPlayerInfo;
        currencyCost = 0;
        currencyCostID = 0;
        Dictionary<int, int> dicRefresh;
        if (mRefreshCount.TryGetValue(shopType, out dicRefresh))
        {
            int haveRefreshCount;
            // The key 1 cost is checked first, against inventory quantity, and is accepted only
            // when it is above 0. Setting checkItemType to false skips this and goes straight to
            // key 2.
            if (checkItemType && dicRefresh.TryGetValue(1, out haveRefreshCount))
            {
                ItemData itemData = ShopCostInfo.Shop[shopType].GetCurrencyCost(1, haveRefreshCount);
                if (itemData != null)
                {
                    int havaNum = myInfo.Inventory.GetItemQuantity(itemData.ID);
                    currencyCost = itemData.Count;
                    currencyCostID = itemData.ID;
                    if (havaNum >= currencyCost && currencyCost>0)
                    {
                        return true;
                    }
                }
            }
            // Fallback cost for key 2, checked through GetItemCount. It is picked from the key 2
            // counter, so the price can depend on how many refreshes were already done.
            if (dicRefresh.TryGetValue(2, out haveRefreshCount))
            {
                currencyCost = ShopCostInfo.Shop[shopType].GetCurrencyCost(2, haveRefreshCount).Count;
                currencyCostID = ShopCostInfo.Shop[shopType].GetCurrencyCost(2, haveRefreshCount).ID;
                if (myInfo.GetItemCount(currencyCostID) >= currencyCost)
                {
                    return true;
                }          
            }
            
        }
        return false;
    }
    /// <summary>
    /// Fills in the cost that a refresh would use, preferring key 1 when the inventory covers it
    /// and falling back to key 2. Both outputs stay 0 when the shop has no counters or no key 1
    /// entry.
    /// </summary>
    public void ShopRefreshCost(int shopType, out int currencyCost, out int currencyCostID)
    {       
        currencyCost = 0;
        currencyCostID = 0;
        Dictionary<int, int> dicRefresh;
        int haveRefreshCount;
        if (mRefreshCount.TryGetValue(shopType, out dicRefresh)&& dicRefresh.TryGetValue(1, out haveRefreshCount))
        {
            ItemData itemData = ShopCostInfo.Shop[shopType].GetCurrencyCost(1, haveRefreshCount);
            if (itemData != null && GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(itemData.ID) >= itemData.Count && itemData.Count > 0)
            {
                currencyCost = itemData.Count;
                currencyCostID = itemData.ID;               
            }
            else if (dicRefresh.TryGetValue(2, out haveRefreshCount))
            {
                currencyCost = ShopCostInfo.Shop[shopType].GetCurrencyCost(2, haveRefreshCount).Count;
                currencyCostID = ShopCostInfo.Shop[shopType].GetCurrencyCost(2, haveRefreshCount).ID;
            }
        }
    }
    //请求刷新
    private int mRefreshType = 0;
    public int RequestShopRefresh(int shopType,int type)
    {
        if (mbRequesting)
        {
            return (int)EResult.IN_CD_TIME;
        }
        mbRequesting = true;
        mShopType = shopType;
        // The refresh type is kept because the reply's refresh count is stored under this key of
        // mRefreshCount.
        mRefreshType = type;
        GameMgr.Instance.rpc.DesCall("refresh_shop_goods", new object[] { shopType ,type}, new SelreNo.SelreNoCallback(OnRequestShopRefresh));

        return (int)EResult.SUCCESS;
    }

    /// <summary>
    /// The reply has its own layout: the item list is at [1][0], the new count at [1][1] and
    /// granted items at [1][3]. Each item entry is shifted by two compared with the list reply: the
    /// id is at 2, the count at 3, the discount at 4 and the overrides at 5.
    /// </summary>
    private void OnRequestShopRefresh(JSONObject response)
    {
        int shopType = mShopType;
        mbRequesting = false;
        int code = (int)response[0].n;

        if (code == 0)
        {
            JSONObject itemsData = response[1][0];
            
            List<ShopItem> shopItems = new List<ShopItem>();

            for (int i = 0; i < itemsData.Count; i++)
            {
                int itemid = (int)itemsData[i][2].n;              
                int count = (int)itemsData[i][3].n;

                ShopItem shopItem = new ShopItem(itemid);

                if (itemsData[i].Count > 4)
                {
                    shopItem.Discount = (int)itemsData[i][4].n / 10.0F;
                }

                shopItem.Index = i;

                if (itemsData[i].Count > 5)
                {
                    JSONObject itemData = itemsData[i][5];
                    if(itemData.HasField("ItemID"))
                    {
                        shopItem.ResetItemID(itemData["ItemID"].i);
                    }
                    if(itemData.HasField("ItemNum"))
                    {
                        shopItem.Count = itemData["ItemNum"].i;
                    }
                    if (itemData.HasField("BuyItemMaxNum"))
					{
						shopItem.BuyItemMaxNum = itemData["BuyItemMaxNum"].i;
					}
                    if (itemData.HasField("Cost"))
                    {
                        JSONObject costObj = itemData["Cost"];
                        if (shopItem.Cost == null)
                        {
                            shopItem.Cost = new List<ItemData>();
                        }
                        else
                        {
                            shopItem.Cost.Clear();
                        }
                        for (int j = 0; j < costObj.Count; j++)
                        {
                            JSONObject cost = costObj[j];
                            ItemData tmpData = new ItemData(cost[1].i, cost[0].i, cost[2].i);
                            shopItem.Cost.Add(tmpData);
                        }
                    }
                }

                // Uses the same sold rules as OnRequestShopList, so a shop's items are judged
                // alike after a fetch or a refresh.
                if (mShopType == ShopData.TypeGold || mShopType == ShopData.TypeDiamond || mShopType == ShopData.TypeWholesale || mShopType == ShopData.TypeGuild || mShopType == ShopData.TypeGuildAchievement||mShopType==ShopData.TypeGuildFight||mShopType == ShopData.TypeAdventure)
                {
                    shopItem.HasBuyNum = count;
					shopItem.IsSold = shopItem.HasBuyNum >= shopItem.BuyItemMaxNum;
                }
                else
                {
                    shopItem.IsSold = count == 0 ? false : true;
                }
                if (shopItem.IsValid)
				{
                    shopItems.Add(shopItem);
				}
            }

            //刷新则清除购买物品缓存
            if (mClassifiedItems.ContainsKey(shopType))
            {
                mClassifiedItems.Remove(shopType);
            }
            mClassifiedItems.Add(shopType, shopItems);

            // Only the counter for the requested refresh type changes. The other keys keep the
            // values from the last list fetch, and a shop with no counters gets a new map holding
            // just this key.
            int refreshCount = (int)response[1][1].n;
            Dictionary<int, int> dicRefresh;
            if (mRefreshCount.TryGetValue(shopType, out dicRefresh))
            {
                if (dicRefresh.ContainsKey(mRefreshType))
                {
                    dicRefresh[mRefreshType] = refreshCount;
                }
                else
                {
                    dicRefresh.Add(mRefreshType, refreshCount);
                }
            }           
            else
            {
                dicRefresh = new Dictionary<int, int>();
                dicRefresh.Add(mRefreshType, refreshCount);
                mRefreshCount.Add(shopType, dicRefresh);
            }
            
            // Each granted entry is [type, id, count], reordered to match VirtualItem.Creator's
            // (id, type, count) arguments before ReceiveReward.
            JSONObject itemIncreaseData = response[1][3];
            for (int i = 0; i < itemIncreaseData.Count; i++)
            {
                VirtualItem item = VirtualItem.Creator((int)itemIncreaseData[i][1].n, (int)itemIncreaseData[i][0].n, (int)itemIncreaseData[i][2].n);
                UIUtility.ReceiveReward(item);
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHOP_LIST_INFO, code));

            mdicShopListGot[shopType] = true;
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SHOP_LIST_INFO, code));
        }
    }

    /// <summary>
    /// Forgets that the shop was fetched, so the next RequestShopList goes to the server even if
    /// mNextRefreshTime is still ahead.
    /// </summary>
    public void ResetRequest(int shopType)
    {
        mbShopListGot = false;
        mdicShopListGot.Remove(shopType);
    }

	/// <summary>
	/// False both for shops never fetched and for shops reset by ResetRequest.
	/// </summary>
	public bool GetShopListState(int shopType)
	{
        bool got;
        if (mdicShopListGot.TryGetValue(shopType, out got))
        {
            return got;
        }
        return false;
	}

    private void OnServerTimeNotify(CoreEvent evt)
    {
        try
        {
            // The cast throws when evt.Data is null or not a boxed int. The catch below logs that
            // instead of letting it escape the event dispatch.
            int type = (int)evt.Data;
            if (type == (int)TimeNotifyType.Refresh)
            { 
                // The keys are copied first because ResetRequest removes entries, and removing
                // from a dictionary while enumerating it directly would throw.
                foreach (int key in new List<int>(mdicShopListGot.Keys))
                {
                    ResetRequest(key);
                }
            }
        }
        catch (SystemException ex)
        {
            Log.e("ShopData::OnServerTimeNotify " + ex);
        }
    }
}
