/*
 * Keeps the client's copy of the player's item inventory and sends the server requests that change
 * it. Parsing a server list, from RequestItemList's reply or from SyncItemList, refills the flat
 * item list mAllItem. Initialize then regroups those same item objects by inventory type and
 * rebuilds the sorted display lists, which split counts into stack-sized slots. Incremental
 * updates through AddItem, RemoveItem and SetItem edit the flat list and the groups in place,
 * prune display entries and raise red-point and inventory events. Every request method shares the
 * single mbRequesting flag as a one-at-a-time guard, and each reply handler or the network event
 * clears it. Crystal lists keyed by attack type and camp are rebuilt lazily whenever the
 * mIsChangeCrystalItems flag has been raised.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// An instance registers a network event listener in its constructor, so Dispose must be called to
/// remove it when the inventory is dropped.
/// </summary>
public class InventoryData
{
    #region Member
    public float mHornSpeakTime;

    /// <summary>
    /// One VirtualItem per item ID, because list parsing merges duplicate IDs. It stays null until
    /// the first list load or sync. AddItem, SetItem, RemoveItemMax and ClearAllItem use it without
    /// a null check, so they expect a load to have happened first.
    /// </summary>
    private List<VirtualItem> mAllItem;
    /// <summary>
    /// Groups the same VirtualItem instances held in mAllItem under their InventoryType. A count
    /// change made through either collection is therefore seen by both.
    /// </summary>
    private Dictionary<int, List<VirtualItem>> mClassifiedItem = new Dictionary<int, List<VirtualItem>>();
    /// <summary>
    /// Per inventory type, the display entries in sorted order, with one InventoryItem for each
    /// stack slot. GenerateInvertoryItem clears and refills each list in place, so references
    /// handed out earlier still see the new contents.
    /// </summary>
    private Dictionary<int, List<InventoryItem>> mSortedInventoryItemDict = new Dictionary<int, List<InventoryItem>>();
    /// <summary>
    /// Outer key is attack type and inner key is camp type. Each list holds fresh CrystalItem
    /// objects built from mAllItem, not the inventory's own items.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<CrystalItem>>> mCrystalItemDic = new Dictionary<int, Dictionary<int, List<CrystalItem>>>();

    /// <summary>
    /// Dirty flag for the crystal cache. Any change to an ID in the crystal range and every list
    /// parse set it, and GetCrystalItemListByCamp clears it after rebuilding.
    /// </summary>
    private bool mIsChangeCrystalItems = false;

    /// <summary>
    /// One-request-at-a-time guard shared by every Request method. It is set before the call is
    /// sent and cleared at the start of each reply handler or by OnNetworkingState.
    /// </summary>
    public bool mbRequesting = false;
    /// <summary>
    /// Set only after a non-empty item list has been parsed. While it is true, RequestItemList
    /// answers from the cache without calling the server.
    /// </summary>
    private bool mbItemListGot = false;

    private int mItemKinds = 20;
    /// <summary>
    /// Zero means the item use is not aimed at a fellow. OnRequestUseItem checks this value to pick
    /// the level and experience branch.
    /// </summary>
    private int mFellowIDUsedItem = 0;  // 使用增加佣兵经验道具时的佣兵ID
    /// <summary>
    /// Scratch set of the IDs already stored during one list parse. It lets repeated IDs in the
    /// response be summed into a single entry, and it is cleared after each successful parse.
    /// </summary>
    private List<int> tempItemId = new List<int>(); // id 不能重复  背包里有4个1004  返回时应该为一个总数数据
    /// <summary>
    /// Equipment, gem and badge IDs from the sell request currently in flight. They are recorded
    /// before sending so the reply handler knows which instances to remove from the other managers.
    /// </summary>
    private List<long> mEquipID = new List<long>();
    private List<long> mGemID = new List<long>();
    private List<int> mBadgeInstanceID = new List<int>();

    /// <summary>
    /// Makes Dispose run its teardown only once.
    /// </summary>
    private bool mbDisiposed = false;
    #endregion

    public InventoryData()
    {
        AddEventListener();
    }

    #region Method
    /// <summary>
    /// Setting this to false makes the next RequestItemList call go to the server again instead of
    /// answering from the cache.
    /// </summary>
    public bool IsGotItemList
    {
        get { return mbItemListGot; }
        set { mbItemListGot = value; }
    }

    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    /// <summary>
    /// OnNetworkingState is the handler that releases a stuck mbRequesting flag.
    /// </summary>
    private void AddEventListener()
    {
        EventMgr.Instance.AddEventListener(EventId.Gemini, OnNetworkingState);
    }

    /// <summary>
    /// Disposes every item held in each collection, nulls the collections and removes the event
    /// listener. Later calls return at once because of mbDisiposed. After this, methods that read
    /// the collections would find them null.
    /// </summary>
    public void Dispose()
    {
        if (mbDisiposed)
        {
            return;
        }

        mEquipID = null;
        mGemID = null;
        mBadgeInstanceID = null;

        if (mAllItem != null)
        {
            for (int i = 0; i < mAllItem.Count; i++)
            {
                if (mAllItem[i] != null)
                {
                    mAllItem[i].Dispose();
                    mAllItem[i] = null;
                }
            }

            mAllItem.Clear();
            mAllItem = null;
        }

        if (mClassifiedItem != null)
        {
            foreach (KeyValuePair<int, List<VirtualItem>> keyValue in mClassifiedItem)
            {
                if (keyValue.Value != null)
                {
                    List<VirtualItem> value = keyValue.Value;
                    for (int i = 0; i < value.Count; i++)
                    {
                        if (value[i] != null)
                        {
                            value[i].Dispose();
                            value[i] = null;
                        }
                    }

                    value.Clear();
                    value = null;
                }
            }

            mClassifiedItem.Clear();
            mClassifiedItem = null;
        }

        if (mSortedInventoryItemDict != null)
        {
            foreach (KeyValuePair<int, List<InventoryItem>> keyValue in mSortedInventoryItemDict)
            {
                if (keyValue.Value != null)
                {
                    List<InventoryItem> value = keyValue.Value;
                    for (int i = 0; i < value.Count; i++)
                    {
                        if (value[i] != null)
                        {
                            value[i].Dispose();
                            value[i] = null;
                        }
                    }

                    value.Clear();
                    value = null;
                }
            }

            mSortedInventoryItemDict.Clear();
            mSortedInventoryItemDict = null;
        }

        if (mCrystalItemDic != null)
        {
            foreach (KeyValuePair<int, Dictionary<int, List<CrystalItem>>> keyValueP in mCrystalItemDic)
            {
                if (keyValueP.Value != null)
                {
                    Dictionary<int, List<CrystalItem>> crystalLists = keyValueP.Value;
                    {
                        foreach (KeyValuePair<int, List<CrystalItem>> keyValueC in crystalLists)
                        {
                            if (keyValueC.Value != null)
                            {
                                List<CrystalItem> crystals = keyValueC.Value;
                                for (int i = 0; i < crystals.Count; i++)
                                {
                                    if (crystals[i] != null)
                                    {
                                        crystals[i].Dispose();
                                        crystals[i] = null;
                                    }
                                }

                                crystals.Clear();
                                crystals = null;
                            }
                        }

                        crystalLists.Clear();
                        crystalLists = null;
                    }
                }
            }

            mCrystalItemDic.Clear();
            mCrystalItemDic = null;
        }

        // Removing the listener with the same handler instance keeps the event manager from
        // calling into a disposed inventory.
        EventMgr.Instance.RemoveEventListener(EventId.Gemini, OnNetworkingState);

        mbDisiposed = true;
    }

    /// <summary>
    /// Resets the busy flag no matter what the event carries. A reply lost to a network fault would
    /// otherwise block every later request with ERR_MESSAGE_BUSY.
    /// </summary>
    private void OnNetworkingState(CoreEvent evt)
    {
        // 异常情况下将消息队列发送标志重置
        mbRequesting = false;
    }

    // 返回所有物品
    public List<VirtualItem> GetAllItems()
    {
        // Returns the live list, not a copy. It is null before the first load.
        return mAllItem;
    }

    // 返回背包分类后用于显示的物品
    public List<InventoryItem> GetClassifiedItemsForShow(int invType)
    {
        // The list is regenerated on every call, so it reflects counts changed by AddItem or
        // SimulateCostItem since the last display. GenerateInvertoryItem registers the key, so the
        // lookup that follows finds a list.
        this.GenerateInvertoryItem(invType);
        List<InventoryItem> list;
        mSortedInventoryItemDict.TryGetValue(invType, out list);

        return list;
    }

    // 获取指定道具
    public VirtualItem GetItem(int id)
    {
        // Linear search that returns the first entry with the ID. Parsing keeps IDs unique, so at
        // most one entry matches.
        if (mAllItem == null || mAllItem.Count == 0)
        {
            return null;
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                return mAllItem[i];
            }
        }

        return null;
    }

    // 获取指定道具的数量
    public int GetItemQuantity(int id)
    {
        // Returns 0 both when the ID is absent and when the entry exists with a zero count.
        if (mAllItem == null || mAllItem.Count == 0)
        {
            return 0;
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                return mAllItem[i].Count;
            }
        }

        return 0;
    }

    // 模拟消耗道具
    public bool SimulateCostItem(int id, int count)
    {
        // Lowers the local count without any server call, and without touching the groups, the
        // display lists or events. The entry stays even at zero. For example, with 5 held, a cost
        // of 3 leaves 2 and returns true, while a cost of 6 returns false and changes nothing.
        if (mAllItem == null || mAllItem.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                if (mAllItem[i].Count >= count)
                {
                    mAllItem[i].Count = mAllItem[i].Count - count;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 异步调用参数表中ID不一定会是最新 故需获取到物品后检查是否为水晶物品并刷新
    /// </summary>
    /// <param name="item"></param>
    private void CheckCrystalState(VirtualItem item)
    {
        // Both bounds are inclusive. This only marks the crystal cache dirty; the rebuild happens
        // later in GetCrystalItemListByCamp.
        if (item.ID >= TableKey.EQUIPMENT_CRYSTAL_ID && item.ID <= TableKey.EQUIPMENT_CRYSTAL_MAX_ID)
        {
            mIsChangeCrystalItems = true;
        }
    }

    // 增加道具
    public void AddItem(int id, int type, int count)
    {
        // Honor crystal rewards are never stored in this inventory.
        if (type == RewardType.REWARD_ITEM_HONORCRYSTAL)
        {
            return;
        }
        VirtualItem find = null;
        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                find = mAllItem[i];
                // The count is capped at MaxCount. For example, 95 held with MaxCount 99 plus 10
                // gives 99.
                find.Count += count;
                if (find.Count > find.MaxCount)
                {
                    find.Count = find.MaxCount;
                }
                CheckRedPoint(type, id);
                break;
            }
        }

        if (find == null)
        {
            // A new ID is built through VirtualItem.Creator. A zero-count result is neither stored
            // nor grouped, but CheckCrystalState still runs on it below.
            find = VirtualItem.Creator(id, type, count);

            if (find.Count != 0)
            {
                mAllItem.Add(find);

                // The group list is created on first use, so the indexer on the next line always
                // finds a key. The display list is not touched here; the next
                // GenerateInvertoryItem for this type picks up the item.
                if (!mClassifiedItem.ContainsKey(find.InventoryType))
                {
                    mClassifiedItem.Add(find.InventoryType, new List<VirtualItem>());
                }

                mClassifiedItem[find.InventoryType].Add(find);
                CheckRedPoint(type, id);
            }
        }
        CheckCrystalState(find);
    }

    /// <summary>
    /// Unlike the id/type/count overload, this one merges counts with no MaxCount cap. For a new ID
    /// it stores the caller's instance itself rather than a copy.
    /// </summary>
    public void AddItem(VirtualItem item)
    {
        if (item.Type == RewardType.REWARD_ITEM_HONORCRYSTAL)
        {
            return;
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == item.ID)
            {
                mAllItem[i].Count += item.Count;
                CheckRedPoint(item.Type, item.ID);
                CheckCrystalState(item);
                return;
            }
        }

        if (item.Count != 0)
        {
            mAllItem.Add(item);
            // GetItemsByInventoryType returns the list stored in mClassifiedItem, creating it if
            // needed, so the Add on the next line updates the grouping.
            List<VirtualItem> list = GetItemsByInventoryType(item.InventoryType);
            list.Add(item);
            CheckRedPoint(item.Type, item.ID);
            CheckCrystalState(item);
        }
    }

    public void ClearAllItem()
    {
        // Empties only the flat list. The groups and display lists keep their entries until the
        // next Initialize.
        mAllItem.Clear();
    }

    // 减少道具
    public void RemoveItemMax(int id)
    {
        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                VirtualItem item = mAllItem[i];

                // The indexer needs the group key to exist. That holds for items that arrived
                // through AddItem or Initialize, which both register the group.
                mClassifiedItem[item.InventoryType].Remove(item);
                mAllItem.Remove(item);

                RemoveInventoryItem(item.InventoryType, id);
                CheckRedPoint(item.Type, item.ID);
                CheckCrystalState(item);
                break;
            }
        }
    }

    /// <summary>
    /// Removes only the first display slot with the ID. Other stack slots of the same item remain
    /// until the list is regenerated.
    /// </summary>
    public void RemoveInventoryItem(int type, int id)
    {
        List<InventoryItem> result = new List<InventoryItem>();
        if (mSortedInventoryItemDict.TryGetValue(type, out result))
        {
            for (int i = 0; i < result.Count; i++)
            {
                if (result[i].ID == id)
                {
                    result.RemoveAt(i);
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Subtracts count, and removes the entry everywhere once the result is zero or below. For
    /// example, 3 held minus 5 gives -2, and the entry is removed. Above zero, the display slots
    /// keep their old counts until regenerated.
    /// </summary>
    public void RemoveItem(int id, int count)
    {
        if (mAllItem == null || mAllItem.Count == 0)
        {
            return;
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                VirtualItem item = mAllItem[i];
                item.Count -= count;

                if (item.Count <= 0)
                {
                    mClassifiedItem[item.InventoryType].Remove(item);
                    mAllItem.Remove(item);

                    RemoveInventoryItem(item.InventoryType, id);
                }

                CheckRedPoint(item.Type, item.ID);
                CheckCrystalState(item);
                break;
            }
        }
    }

    /// <summary>
    /// BASE type values go to the player's base data instead of the item list.
    /// </summary>
    public void SetItem(VirtualItem item)
    {
        if (item.Type == (int)EItemType.BASE)
        {
            GameMgr.Instance.LocalPlayerInfo.SetBaseData(item.ID, item.Count);
        }
        else
        {
            SetItem(item.ID, item.Type, item.Count);
        }
    }

    /**
     * 获得物品更新至mAllItem
     */
    public void SetItem(int id, int type, int count)
    {
        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                VirtualItem item = mAllItem[i];
                item.Count = count;

                if (item.Count <= 0)
                {
                    mClassifiedItem[item.InventoryType].Remove(item);
                    mAllItem.Remove(item);

                    this.RemoveInventoryItem(item.InventoryType, id);
                }

                CheckRedPoint(type, item.ID);
                CheckCrystalState(item);
                return;
            }
        }
		VirtualItem rewardItem = VirtualItem.Creator(id, type, count);
        if (rewardItem.Count != 0)
        {
            AddItem(rewardItem);
        }
    }

    /// <summary>
    /// 检查红点
    /// </summary>
    /// <param name="type"></param>
    public void CheckRedPoint(int type, int id)
    {
        if (type == (int)EItemType.EXP_ITEM || type == RewardType.REWARD_ITEM_FOOD || type == RewardType.REWARD_ITEM_PARAM)
        {
            RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_TOP);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.UpdateModuleHint, 0));
        }
        else if (type == (int)EItemType.SOUL || type == (int)EItemType.EQUIP)
        {
            RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_TOP);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.UpdateModuleHint, 0));
        }
        else if (type == (int)EItemType.FELLOW)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.UpdatePortraitHintStatus, 0));
        }
        else if (id == (int)EItemID.GOLD || id == (int)EItemID.STAMINA || id == (int)EItemID.ENEGY)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.UpdatePortraitHintStatus, 0));
        }
        else if (type == (int)EItemType.CHEST)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.UpdateModuleHint, 0));
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryUse, 0));
    }

    public bool ContainsID(int id)
    {
        // Unlike GetItemQuantity, this needs a positive count, so a zero entry left by
        // SimulateCostItem reports false here.
        if (mAllItem == null || mAllItem.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id && mAllItem[i].Count > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取到道具数量（没有返回0）
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int ContainsNum(int id)
    {
        if (mAllItem == null || mAllItem.Count == 0)
        {
            return 0;
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                return mAllItem[i].Count;
            }
        }

        return 0;
    }

    /// <summary>
    /// Rebuilds the groups from mAllItem, then regenerates the display list for every group. The
    /// order matters because GenerateInvertoryItem reads the groups, so they must be filled first.
    /// </summary>
    private void Initialize()
    {
        mClassifiedItem.Clear();        
        for (int i = 0; i < mAllItem.Count; i++)
        {
            VirtualItem item = mAllItem[i];
            List<VirtualItem> list = GetItemsByInventoryType(item.InventoryType);           
            list.Add(item);
        }

        foreach (KeyValuePair<int, List<VirtualItem>> kvp in mClassifiedItem)
        {
            GenerateInvertoryItem(kvp.Key);
        }
    }

    /// <summary>
    /// 通过道具类型类获取道具列表
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<VirtualItem> GetItemsByInventoryType(int type)
    {
        List<VirtualItem> items;
        if (!mClassifiedItem.TryGetValue(type, out items))
        {
            items = new List<VirtualItem>();
            mClassifiedItem.Add(type, items);
        }

        if (items == null)
        {
            items = new List<VirtualItem>();
        }

        return items;
    }

    /// <summary>
    /// 通过道具类型，获取已经排序好的背包道具列表
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private List<InventoryItem> GetInventoryItemByType(int type)
    {
        List<InventoryItem> items;
        if (!mSortedInventoryItemDict.TryGetValue(type, out items))
        {
            items = new List<InventoryItem>();
            mSortedInventoryItemDict.Add(type, items);
        }

        return items;
    }

    /// <summary>
    /// 获取对应攻击类型和种族的水晶列表 拿来排序
    /// </summary>
    /// <param name="attackType"></param>
    /// <param name="campType"></param>
    /// <returns></returns>
    public List<CrystalItem> GetCrystalItemListByCamp(int attackType, int campType)
    {
        List<CrystalItem> resultList = null;
        Dictionary<int, List<CrystalItem>> attackDict;

        if (mIsChangeCrystalItems)
        {
            for (int attackTypeTemp = 1; attackTypeTemp < 3; attackTypeTemp++)
            {
                int atType = attackTypeTemp;
                if (!mCrystalItemDic.TryGetValue(atType, out attackDict))
                {
                    attackDict = new Dictionary<int, List<CrystalItem>>();
                    mCrystalItemDic.Add(atType, attackDict);
                }

                for (int campTypeTemp = 1; campTypeTemp < 5; campTypeTemp++)
                {
                    int camType = campTypeTemp;
                    if (!attackDict.TryGetValue(camType, out resultList))
                    {
                        resultList = new List<CrystalItem>();
                        attackDict.Add(camType, resultList);
                    }

                    RetrieveCrystalItems(resultList, atType, camType);
                }
            }

            mIsChangeCrystalItems = false;
        }
        //发现攻击类型等对应关系有错误，重新获取
        if (!mCrystalItemDic.TryGetValue(attackType, out attackDict))
        {
            attackDict = new Dictionary<int, List<CrystalItem>>();
            mCrystalItemDic.Add(attackType, attackDict);
        }

        if (!attackDict.TryGetValue(campType, out resultList))
        {
            resultList = new List<CrystalItem>();
            attackDict.Add(campType, resultList);
            // Raising the flag here makes the block below fill the pair just created, even when
            // the global rebuild has already run.
            mIsChangeCrystalItems = true;
        }

        if (mIsChangeCrystalItems)
        {
            RetrieveCrystalItems(resultList, attackType, campType);
            mIsChangeCrystalItems = false;
        }
        return resultList;
    }

    /// <summary>
    /// Disposes and clears the list's old CrystalItem objects. It then builds a fresh CrystalItem,
    /// with the count copied, for each crystal-range entry in mAllItem whose camp and attack type
    /// match.
    /// </summary>
    private void RetrieveCrystalItems(List<CrystalItem> items, int attackType, int campType)
    {
        if (items != null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Dispose();
            }
            items.Clear();
        }
        else
        {
            items = new List<CrystalItem>();
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            VirtualItem item = mAllItem[i];
            if (item.ID >= TableKey.EQUIPMENT_CRYSTAL_ID && item.ID <= TableKey.EQUIPMENT_CRYSTAL_MAX_ID)
            {
                CrystalItem cItem = new CrystalItem(item.ID);
                cItem.Count = item.Count;
                if (campType == cItem.CampType && attackType == cItem.AttackType)
                {
                    items.Add(cItem);
                }
            }
        }

        // Exchange sort by camp ascending, then quality descending within a camp. The filter above
        // leaves a single camp, so in effect this orders by quality from highest to lowest.
        for (int i = 0; i < items.Count - 1; i++)
        {
            for (int j = i + 1; j < items.Count; j++)
            {
                CrystalItem temp = null;
                CrystalItem item01 = items[i];
                CrystalItem item02 = items[j];
                if (item01.CampType > item02.CampType)
                {
                    temp = item01;
                    items[i] = item02;
                    items[j] = temp;
                }
                else if (item01.CampType == item02.CampType)
                {
                    if (item01.Quality < item02.Quality)
                    {
                        temp = item01;
                        items[i] = item02;
                        items[j] = temp;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 物品品质降序排序
    /// </summary>
    /// <param name="items"></param>
    /// <returns></returns>
    public List<VirtualItem> SortItemByQuaily(List<VirtualItem> items)
    {
        for (int i = 0; i < items.Count - 1; i++)
        {
            for (int j = i + 1; j < items.Count; j++)
            {
                if (items[i].Quality < items[j].Quality)
                {
                    var temp = items[i];
                    items[i] = items[j];
                    items[j] = temp;
                }
            }
        }
        return items;
    }

    /// <summary>
    /// 生成显示的道具
    /// </summary>
    /// <param name="type"></param>
    public void GenerateInvertoryItem(int type)
    {
        List<VirtualItem> virtualItems = GetItemsByInventoryType(type);
        List<InventoryItem> list = GetInventoryItemByType(type);//这里用的原来排序数据很慢  干脆只缓存一份数据
        if (list == null)
            list = new List<InventoryItem>();
        else
            list.Clear();

        //排序  第一优先级为SortVal字段，第二优先级为品质
        for (int i = 0; i < virtualItems.Count - 1; i++)
        {
            for (int j = i + 1; j < virtualItems.Count; j++)
            {
                if (virtualItems[i].SortVal > virtualItems[j].SortVal)
                {
                    var temp = virtualItems[i];
                    virtualItems[i] = virtualItems[j];
                    virtualItems[j] = temp;
                }
                else if (virtualItems[i].SortVal == virtualItems[j].SortVal)
                {
                    if (virtualItems[i].Type == (int)EItemType.CHEST)
                    {
                        EquipCombineNewTable table01 = DataTableMgr.Instance.GetEquipCombineNewTable(virtualItems[i].ID);
                        EquipCombineNewTable table02 = DataTableMgr.Instance.GetEquipCombineNewTable(virtualItems[j].ID);
                        if (table01 != null && table02 != null)
                        {
                            // For example, with Cnt 10, an item holding 4 does not meet the target
                            // while one holding 12 does. If the first is at i and the second at j,
                            // they are swapped so the one that meets the target comes first.
                            bool bIsStarEnough = (table01.Cnt > virtualItems[i].Count) ? false : true;//这个材料是否达到星级要求
                            bool b02IsStarEnough = (table02.Cnt > virtualItems[j].Count) ? false : true;//这个材料是否达到星级要求
                            if (!bIsStarEnough && b02IsStarEnough == true)
                            {
                                var temp = virtualItems[i];
                                virtualItems[i] = virtualItems[j];
                                virtualItems[j] = temp;
                            }
                            else if (bIsStarEnough == b02IsStarEnough)//排序
                            {
                                if (virtualItems[i].Quality < virtualItems[j].Quality)
                                {
                                    var temp = virtualItems[i];
                                    virtualItems[i] = virtualItems[j];
                                    virtualItems[j] = temp;
                                }
                                else if (virtualItems[i].Quality == virtualItems[j].Quality)//品质相同，根据id排序
                                {
                                    if (virtualItems[i].ID > virtualItems[j].ID)
                                    {
                                        var temp = virtualItems[i];
                                        virtualItems[i] = virtualItems[j];
                                        virtualItems[j] = temp;
                                    }
                                }
                            }

                            
                        }
                        else//创建物品如果失败（道具表没找到），先按照原来顺序排
                        {
                            if (virtualItems[i].Quality < virtualItems[j].Quality)
                            {
                                var temp = virtualItems[i];
                                virtualItems[i] = virtualItems[j];
                                virtualItems[j] = temp;
                            }
                            else if (virtualItems[i].Quality == virtualItems[j].Quality)//品质相同，根据id排序
                            {
                                if (virtualItems[i].ID > virtualItems[j].ID)
                                {
                                    var temp = virtualItems[i];
                                    virtualItems[i] = virtualItems[j];
                                    virtualItems[j] = temp;
                                }
                            }
                        }
                    }
                    else//其他道具排序方式
                    {
                        if (virtualItems[i].Quality < virtualItems[j].Quality)
                        {
                            var temp = virtualItems[i];
                            virtualItems[i] = virtualItems[j];
                            virtualItems[j] = temp;
                        }
                        else if (virtualItems[i].Quality == virtualItems[j].Quality)//品质相同，根据id排序
                        {
                            if (virtualItems[i].ID > virtualItems[j].ID)
                            {
                                var temp = virtualItems[i];
                                virtualItems[i] = virtualItems[j];
                                virtualItems[j] = temp;
                            }
                        }
                    }                    
                }
            }
        }

        List<VirtualItem> sortList0 = new List<VirtualItem>(virtualItems.Count);
        // The slot loop iterates over a copy of the sorted group, so the group list itself is not
        // walked while slots are created.
        sortList0.AddRange(virtualItems);
        for (int i = 0; i < sortList0.Count; i++)
        {
            VirtualItem item = sortList0[i];

            // 根据背包格子拆分显示份数
            int newMax = (int)Mathf.Ceil(1.0f * item.Count / item.MaxCount);

            for (int j = 0; j < newMax; j++)
            {
                InventoryItem newItem = new InventoryItem(item.ID);

                // The first slot takes min(Count, MaxCount), middle slots are full and the last
                // slot takes the remainder. With one slot, only the first branch runs.
                if (j == 0)
                {
                    if (item.Count > item.MaxCount)
                    {
                        newItem.Count = item.MaxCount;
                    }
                    else
                    {
                        newItem.Count = item.Count;
                    }
                }
                else if (j == newMax - 1)
                {
                    // For the example above, 250 - 2 * 99 = 52, so the slots are 99, 99 and 52.
                    newItem.Count = item.Count - (j * item.MaxCount);
                }
                else
                {
                    newItem.Count = item.MaxCount;
                }

                list.Add(newItem);
            }
        }

        sortList0.Clear();
        sortList0 = null;
    }

    /// <summary>
    /// Loads a list pushed without a request. A non-array payload is ignored. Element 1 of each
    /// entry is the ID and element 2 the count. Repeated IDs are summed into one entry, and IDs
    /// that Creator cannot build are logged and skipped.
    /// </summary>
    public void SyncItemList(JSONObject response)
    {
        if (!response.IsArray)
            return;

        JSONObject items = response;
        if (mAllItem == null)
        {
            mAllItem = new List<VirtualItem>();
        }
        else
        {
            mAllItem.Clear();
        }

        // An empty array clears mAllItem, the classified lists and the sorted lists, but leaves the
        // got flag as it was.
        if (items.Count > 0)
        {
            for (int i = 0; i < items.Count; i++)
            {
                int id = (int)items[i][1].n;

                if (!tempItemId.Contains(id))
                {
                    VirtualItem item = VirtualItem.Creator(id);

                    if (item != null)
                    {
                        item.Count = (int)items[i][2].n;

                        if (item.Count != 0)
                        {
                            mAllItem.Add(item);
                            tempItemId.Add(id);
                        }
                    }
                    else
                    {
                        Log.SE("[InventoryData] OnRequestItemList: {0}", id);
                    }
                }
                else
                {
                    VirtualItem item = this.GetItem(id);
                    item.Count = item.Count + (int)items[i][2].n;
                }
            }            

            // After any parse, the crystal lists may be stale, so they are marked for rebuild.
            mIsChangeCrystalItems = true;

            // tempItemId must be empty before the next parse, or IDs from this one would be
            // treated as repeats.
            tempItemId.Clear();
            // Runs only after mAllItem is complete, because it regroups and sorts from that list.
            Initialize();
            mbItemListGot = true;
        }
        else
        {
            mClassifiedItem.Clear();
            foreach (KeyValuePair<int, List<InventoryItem>> kvp in mSortedInventoryItemDict)
            {
                kvp.Value.Clear();
            }
            mIsChangeCrystalItems = true;
        }		
    }

    /// <summary>
    /// Returns ERR_MESSAGE_BUSY while another request is pending. When the list is already cached,
    /// it dispatches OnInventoryList with success at once and returns ERR_EXCEPTION without calling
    /// the server. Otherwise it sends item_list and returns ERR_SUCCEED.
    /// </summary>
    public int RequestItemList()
    {
        if (mbRequesting)
        {
            return ErrorCode.ERR_MESSAGE_BUSY;
        }

        if (mbItemListGot)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryList, (int)ErrorCode.ERR_SUCCEED));
            return ErrorCode.ERR_EXCEPTION;
        }

        mbRequesting = true;

        GameMgr.Instance.rpc.DesCall("item_list", null, OnRequestItemList);
        return ErrorCode.ERR_SUCCEED;
    }

    /// <summary>
    /// Element 0 of the response is the result code and element 1 the item array, parsed the same
    /// way as in SyncItemList. OnInventoryList is dispatched with the result code whether the call
    /// succeeded or failed.
    /// </summary>
    private void OnRequestItemList(JSONObject response)
    {
        mbRequesting = false;

        int result = (int)response[0].n;

        if (result == (int)ErrorCode.ERR_SUCCEED)
        {
            JSONObject items = response[1];

            if (mAllItem == null)
            {
                mAllItem = new List<VirtualItem>();
            }
            else
            {
                mAllItem.Clear();
            }

            for (int i = 0; i < items.Count; i++)
            {
                int id = (int)items[i][1].n;

                if (!tempItemId.Contains(id))
                {
                    VirtualItem item = VirtualItem.Creator(id);

                    if (item != null)
                    {
                        item.Count = (int)items[i][2].n;

                        if (item.Count != 0)
                        {
                            mAllItem.Add(item);
                            tempItemId.Add(id);
                        }
                    }
                    else
                    {
                        Log.SE("[InventoryData] OnRequestItemList: {0}", id);
                    }
                }
                else
                {
                    VirtualItem item = this.GetItem(id);
                    item.Count = item.Count + (int)items[i][2].n;
                }
            }

            mIsChangeCrystalItems = true;

            tempItemId.Clear();
            Initialize();
            mbItemListGot = true;

            // Listeners get the event only after Initialize, so the display lists are ready when
            // they read them.
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryList, result));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryList, result));
        }
    }

    /// <summary>
    /// Records heroId so the reply can update that fellow, with zero meaning no fellow. It is set
    /// again on every call, so the reply always reads the ID of the latest request.
    /// </summary>
    public int RequestUseItem(int type, int id, int count, int heroId)
    {
        if (mbRequesting)
        {
            return ErrorCode.ERR_MESSAGE_BUSY;
        }

        mbRequesting = true;
        mFellowIDUsedItem = heroId;
        GameMgr.Instance.rpc.DesCall("item_use", new object[] { type, id, count, heroId }, OnRequestUseItem);
        return ErrorCode.ERR_SUCCEED;
    }

    // 使用道具
    public int RequestUseItem(int type, int itemID, int count, int heroID, string text)
    {
        if (mbRequesting)
        {
            return ErrorCode.ERR_MESSAGE_BUSY;
        }

        mbRequesting = true;
        mFellowIDUsedItem = heroID;
        GameMgr.Instance.rpc.DesCall("item_use", new object[] { type, itemID, count, heroID, text }, OnRequestUseItem);
        return ErrorCode.ERR_SUCCEED;
    }

    // 使用道具成功返回
    private void OnRequestUseItem(JSONObject response)
    {
        mbRequesting = false;
        LocalPlayerInfoData playerInfoData = GameMgr.Instance.LocalPlayerInfo;
        int result = (int)response[0].n;

        if (result == (int)ErrorCode.ERR_SUCCEED)
        {
            JSONObject items = response[1][0];
            SetItem((int)items[1].n, (int)items[0].n, (int)items[2].n);

            JSONObject itemParam = response[1][1];

            FellowData fellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
            List<int> expOverflowIDs = fellowData.ExpOverflowFellowIDs;

            // 佣兵增加经验 此处只有佣兵增加经验要特殊处理 之前包括原协议
            if (mFellowIDUsedItem != 0)
            {
                List<int> fellowParam = new List<int>(); //服务端返回的数据没有id 而下面数据结构需要一个id所以先把客户端需要的返回值提前
                fellowParam.Add((int)itemParam[0].n);
                fellowParam.Add((int)itemParam[1].n);
                PlayerActor player = playerInfoData.FellowInventory.GetFellow(mFellowIDUsedItem);
                player.Level = (int)itemParam[0].n;
                player.Exp = (int)itemParam[1].n;
                player.SetMaxExp(player.Level);

                // Experience above the level cap is clamped. The fellow's ID is recorded once in
                // the overflow list, and the Contains check prevents duplicates.
                if (player.Exp > player.ExpMax)
                {
                    if (!expOverflowIDs.Contains(player.ID))
                        fellowData.ExpOverflowFellowIDs.Add(player.ID);//添加id到经验溢出数组中

                    player.Exp = player.ExpMax;//容错处理
                }

                EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.FellowExpItemUsed, fellowParam));
            }
            else if ((int)items[0].n == (int)EItemType.STAMINA_ITEM)
            {
                VirtualItem vItem = VirtualItem.Creator((int)EItemID.STAMINA);
                if (vItem != null)
                {
                    // The popup shows the gain, computed from the old value before it is
                    // overwritten. For example, 40 current and 100 returned shows 60. The stored
                    // stamina is updated after the popup.
                    vItem.Count = (int)itemParam[1].n - GameMgr.Instance.LocalPlayerInfo.CurrentStamina;
                    UIMessage.Instance.MessagePopUp(vItem);
                }
                GameMgr.Instance.LocalPlayerInfo.CurrentStamina = (int)itemParam[1].n;
            }
            else if ((int)items[0].n == (int)EItemType.ENEGY_ITEM)
            {
                VirtualItem vItem = VirtualItem.Creator((int)EItemID.ENEGY);
                if (vItem != null)
                {
                    // Same calculation as for stamina: the new energy minus the current value is
                    // shown, and then the stored value is replaced.
                    vItem.Count = (int)itemParam[1].n - GameMgr.Instance.LocalPlayerInfo.Energy;
                    UIMessage.Instance.MessagePopUp(vItem);
                }
                GameMgr.Instance.LocalPlayerInfo.Energy = (int)itemParam[1].n;
            }
            else if ((int)items[0].n == (int)ItemType.HEAD_ITEM_ID)
            {
                GameMgr.Instance.LocalPlayerInfo.AddHead(PortraitData.Instance.GetPortraitIdByItemId((int)items[1].n));
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_GET_HEAD"));
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryUse, result));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryUse, result));
        }
    }
    // 出售道具
    public int RequestSellItem(List<ItemData> items)
    {
        if (mbRequesting)
        {
            return ErrorCode.ERR_MESSAGE_BUSY;
        }

        mbRequesting = true;

        mEquipID.Clear();
        mGemID.Clear();
        mBadgeInstanceID.Clear();

        for (int i = 0; i < items.Count; i++)
        {
            ItemData item = items[i];

            if (item.Type == (int)EItemType.EQUIP)
            {
                mEquipID.Add(item.ID);
            }
            else if (item.Type == (int)EItemType.GEM)
            {
                mGemID.Add(item.ID);
            }
            else if (item.Type == (int)EItemType.BADGE_ITEM)
            {
                mBadgeInstanceID.Add(item.ID);
            }
        }

        JSONObject itemsJsonObj = new JSONObject();
        for (int i = 0; i < items.Count; i++)
        {
            JSONObject itemJsonObj = new JSONObject();
            itemJsonObj.Add(items[i].Type);
            itemJsonObj.Add(items[i].ID);
            itemJsonObj.Add(items[i].Count);
            itemsJsonObj.Add(itemJsonObj);
        }

        ProtocolProxy.Request<ProtoSellItem>("sell", new object[] { itemsJsonObj }, OnRequestSellItem, false);
        return ErrorCode.ERR_SUCCEED;
    }

    /// <summary>
    /// On success, applies the returned item changes, sets gold to the returned absolute value and
    /// removes the sold equipment, gems and badges from their managers. OnInventoryUse and
    /// BadgeSellChanged fire for every result. After a failure the recorded IDs stay until the next
    /// sell request clears them.
    /// </summary>
    private void OnRequestSellItem(ProtoSellItem response)
    {
        mbRequesting = false;

        int result = response.Result;

        if (result == (int)ErrorCode.ERR_SUCCEED) 
        {
            for (int i = 0; i < response.items.Length; i++)
            {
                RewardProcess.ProcessItemInfo(response.items[i]);
            }

            GameMgr.Instance.LocalPlayerInfo.Gold = response.gold;

            if (mEquipID != null)
            {
                for (int i = 0; i < mEquipID.Count; i++)
                {
                    GameMgr.Instance.LocalPlayerInfo.Equip.RemoveEquipItem(mEquipID[i]);
                }
                mEquipID.Clear();
            }

            if (mGemID != null)
            {
                for (int i = 0; i < mGemID.Count; i++)
                {
                    GameMgr.Instance.LocalPlayerInfo.GemMgr.RemoveGem(mGemID[i]);
                }
                mGemID.Clear();
            }

            if (mBadgeInstanceID != null)
            {
                for (int i = 0; i < mBadgeInstanceID.Count; i++)
                {
                    BadgeManager.Instance.RemoveBadgeByInstanceId(mBadgeInstanceID[i]);
                }
                mBadgeInstanceID.Clear();
            }
        }
        
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryUse, result));
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.BadgeSellChanged, result));
    }

    // 使用宝箱
    public int RequestUseChestItem(int type, int itemID, int count)
    {
        if (mbRequesting)
        {
            return ErrorCode.ERR_MESSAGE_BUSY;
        }
        mbRequesting = true;

        ProtocolProxy.Request<ProtoUseChestItem>("use_chest_item", new object[] { type, itemID, count }, OnProtoRequestUseChestItem, false);
        return ErrorCode.ERR_SUCCEED;
    }
    private void OnProtoRequestUseChestItem(ProtoUseChestItem response)
    {
        mbRequesting = false;
        int result = response.Result;

        // The granted items are processed first, then the chest item's own update. OnInventoryUse
        // fires with the result code on both paths.
        if (result == (int)ErrorCode.ERR_SUCCEED)
        {
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, true, null, null, null, true);
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.chestItem, false);

            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryUse, result));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryUse, result));
        }
    }
    // 使用选择型宝箱
    public int RequestSelectiveChestItem(int type, int itemID, int[][] items, int count)
    {
        if (mbRequesting)
        {
            return ErrorCode.ERR_MESSAGE_BUSY;
        }
        mbRequesting = true;

        ProtocolProxy.Request<ProtoUseChestItem>("choose_chest_item", new object[] { type, itemID, items, count }, OnProtoRequestSelectiveChestItem, false);
        return ErrorCode.ERR_SUCCEED;
    }
    private void OnProtoRequestSelectiveChestItem(ProtoUseChestItem response)
    {
        mbRequesting = false;
        int result = response.Result;

        if (result == (int)ErrorCode.ERR_SUCCEED)
        {
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, true, null, null, null, true);
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.chestItem, false);

            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryUse, result));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryUse, result));
        }
    }

    // 使用等级宝箱
    public int RequestUseLevelBox(int itemId)
    {
        if (mbRequesting)
        {
            return ErrorCode.ERR_MESSAGE_BUSY;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("use_level_box", new object[] { itemId }, OnRequestUseLevelBox);
        return ErrorCode.ERR_SUCCEED;
    }

    /// <summary>
    /// Element 1,0 is the box item's [type, id, count], shown through ReceiveReward. Element 1,1 is
    /// a list of reward triples, converted to ProtoItemInfo and processed with the LevelBox source
    /// only when non-empty. OnInventoryUse fires for every result.
    /// </summary>
    private void OnRequestUseLevelBox(JSONObject response)
    {
        mbRequesting = false;
        int result = (int)response[0].n;

        if (result == (int)ErrorCode.ERR_SUCCEED)
        {
            JSONObject itemsObj = response[1][0];
            VirtualItem itemFromServer = VirtualItem.Creator((int)itemsObj[1].n, (int)itemsObj[0].n, (int)itemsObj[2].n);
            UIUtility.ReceiveReward(itemFromServer);
            JSONObject items = response[1][1];
            ProtoItemInfo[] itemInfos = new ProtoItemInfo[items.Count];
            LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;
            for (int i = 0; i < items.Count; i++)
            {
                int type = (int)items[i][0].n;
                int id = (int)items[i][1].n;
                int count = (int)items[i][2].n;

                itemInfos[i] = new ProtoItemInfo(id, type, count, null);
            }

            if (itemInfos.Length > 0)
            {
                RewardProcess.ProcessReward(RewardFrom.LevelBox, itemInfos);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventId.OnInventoryUse, result));
    }
    #endregion
}
