/*
 * Keeps a client-side copy of the temporary bag. The list is filled from the server's "temp_bag"
 * reply and trimmed after a "temp_bag_receive" claim. Both requests share the mbRequesting flag,
 * so only one can be pending at a time, and each reply clears it and announces its result code
 * through EventMgr. Between replies, add calls stack counts by item ID and cap them at MaxCount.
 * Remove and set calls drop entries whose count falls to zero or below. The list stays null until
 * the first successful list reply.
 */
using System;
using System.Collections.Generic;

public class TempInventoryData
{
    /// <summary>
    /// Holds one entry per ID for stackable items, while gem, equipment and badge entries from a
    /// list reply may share an ID. ContainsID and ContainsNum accept null here. The other lookups
    /// and edits index it directly, so they expect a successful list reply first.
    /// </summary>
    private List<VirtualItem> mAllItem;

    private bool mIsShow;
    /// <summary>
    /// Set when either request is sent and cleared first thing in its reply handler. While it is
    /// set, both request methods return 1 without sending.
    /// </summary>
    public bool mbRequesting;

    private bool mbItemListGot;
    private bool mbDisposed;

    private int mGetIndex;
    /// <summary>
    /// IDs already added while the current list reply is parsed, used to merge repeated stackable
    /// IDs into one entry. It is emptied once the reply is processed.
    /// </summary>
    List<int> tempItemId = new List<int>();

    public TempInventoryData()
    {
    }

    /// <summary>
    /// Disposes and nulls each held item, then drops the list. The mbDisposed flag makes repeat
    /// calls do nothing.
    /// </summary>
    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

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

        mbDisposed = true;
    }

    public List<VirtualItem> GetAllItems()
    {
        return this.mAllItem;
    }

    public bool IsShowTempInventory
    {
        get
        {
            return this.mIsShow;
        }
        set
        {
            this.mIsShow = value;
        }
    }

    /// <summary>
    /// Linear scan that returns the first entry with the ID, or null when none matches.
    /// </summary>
    public VirtualItem GetItem(int id)
    {
        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                return mAllItem[i];
            }
        }

        return null;
    }

    public int GetItemQuantity(int id)
    {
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
    /// Stacks onto an existing entry and clamps at its MaxCount: Count 8 with MaxCount 10 plus 5
    /// gives 13, which is stored as 10. Festival score items are never kept here.
    /// </summary>
    public void AddItem(int id, int type, int count)
    {
        if (type == (int)EItemType.FESTIVAL_SCORE)
        {
            return;
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                mAllItem[i].Count += count;
                if (mAllItem[i].Count > mAllItem[i].MaxCount)
                {
                    mAllItem[i].Count = mAllItem[i].MaxCount;
                }

                return;
            }
        }

        // No entry matched, so a new item is built. It is kept only if its count after creation is
        // nonzero.
        VirtualItem item = VirtualItem.Creator(id, type, count);
        if (item.Count != 0)
        {
            mAllItem.Add(item);
        }
    }

    /// <summary>
    /// Same stacking rule as the ID overload. When an entry with the ID exists, only the count is
    /// merged and the passed object is not stored.
    /// </summary>
    public void AddItem(VirtualItem item)
    {
        if (item.Type == (int)EItemType.FESTIVAL_SCORE)
        {
            return;
        }

        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == item.ID)
            {
                mAllItem[i].Count += item.Count;
                if (mAllItem[i].Count > mAllItem[i].MaxCount)
                {
                    mAllItem[i].Count = mAllItem[i].MaxCount;
                }

                return;
            }
        }

        if (item.Count != 0)
        {
            mAllItem.Add(item);
        }
    }

    public void ClearAllItem()
    {
        this.mAllItem.Clear();
    }

    /// <summary>
    /// Drops the first entry with the ID, whatever its count. The loop breaks right after Remove,
    /// so the shifted indices are never read.
    /// </summary>
    public void RemoveItemMax(int id)
    {
        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                VirtualItem item = mAllItem[i];
                mAllItem.Remove(item);
                break;
            }
        }
    }

    /// <summary>
    /// Subtracts from the first matching entry and disposes and removes it at zero or below: Count
    /// 3 minus 5 gives -2, so the entry goes. Unknown IDs are ignored.
    /// </summary>
    public void RemoveItem(int id, int count)
    {
        for (int i = 0; i < mAllItem.Count; i++)
        {
            if (mAllItem[i].ID == id)
            {
                VirtualItem item = mAllItem[i];
                item.Count -= count;
                if (item.Count <= 0)
                {
                    item.Dispose();
                    mAllItem.Remove(item);
                }

                break;
            }
        }
    }

    /// <summary>
    /// Copies only ID, type and count into the ID overload, so the object passed in is not stored.
    /// </summary>
    public void SetItem(VirtualItem item)
    {
        this.SetItem(item.ID, item.Type, item.Count);
    }

    /// <summary>
    /// Overwrites the count rather than adding to it. A count of zero or less disposes and removes
    /// the matching entry.
    /// </summary>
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
                    item.Dispose();
                    mAllItem.Remove(item);
                }

                return;
            }
        }

        // Only reached when no entry has the ID. Routing through AddItem applies its
        // festival-score exclusion.
        VirtualItem newItem = VirtualItem.Creator(id, type, count);
        if (newItem.Count != 0)
        {
            AddItem(newItem);
        }
    }

    /// <summary>
    /// An item counts as present only with a positive count, unlike ContainsNum, which returns the
    /// first match's count as it is.
    /// </summary>
    public bool ContainsID(int id)
    {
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

    public int ContainsNum(int id)
    {
        if (mAllItem==null|| mAllItem.Count == 0)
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
    /// Returns 1 when a request is already pending. Otherwise it sends "temp_bag" with
    /// OnRequestItemList as the callback and returns 0.
    /// </summary>
    public int RequestItemList()
    {
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.Call("temp_bag", null, this.OnRequestItemList);

        return 0;
    }

    /// <summary>
    /// Element 0 of the reply is the result code, where 0 means success and element 1 holds the
    /// item entries. On success the list is rebuilt from scratch, reusing the existing instance if
    /// there is one. Both outcomes dispatch EID_ITEM_LIST_INFO carrying the result code.
    /// </summary>
    private void OnRequestItemList(JSONObject response)
    {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0)
        {
            JSONObject items = response[1];


            if (this.mAllItem == null)
            {
                this.mAllItem = new List<VirtualItem>();
            }
            else
            {
                this.mAllItem.Clear();
            }

            for (int i = 0; i < items.Count; ++i)
            {
                // Each entry is read as [type, id, count].
                int itemId = (int)items[i][1].n;
                int itemType = (int)items[i][0].n;
                // A new entry is made on the first sighting of an ID, and always for gem,
                // equipment and badge types. A repeated stackable ID adds its count to the entry
                // made earlier in this reply. Entries with count zero are neither stored nor
                // recorded as seen.
                if (!tempItemId.Contains(itemId) || itemType == (int)EItemType.GEM || itemType == (int)EItemType.EQUIP || itemType == (int)EItemType.BADGE_ITEM)
                {
                    VirtualItem item = VirtualItem.Creator(itemId);
                    item.Count = (int)items[i][2].n;
                    if (item.Count != 0)
                    {
                        mAllItem.Add(item);
                        tempItemId.Add(itemId);
                    }
                }
                else
                {
                    VirtualItem virtualItem = GetItem(itemId);
                    virtualItem.Count += (int)items[i][2].n;
                }
            }
            this.tempItemId.Clear();
            this.mbItemListGot = true;

            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ITEM_LIST_INFO, result));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ITEM_LIST_INFO, result));
        }
    }

    /// <summary>
    /// Claims from the temporary bag. Kind 0 records index in mGetIndex and any other kind stores
    /// -1. Returns 1 while a request is pending; otherwise it sends "temp_bag_receive" with index
    /// and kind and returns 0.
    /// </summary>
    public int RequestGetTempItem(int index, int kind)
    {
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;

        if (kind == 0)
        {
            mGetIndex = index;
        }
        else
        {
            mGetIndex = -1;
        }

        ProtocolProxy.Request<ProtoSimpleGetItem>("temp_bag_receive", new object[] { index, kind }, OnProtoGetTempItem, false);

        return 0;
    }

    /// <summary>
    /// A success with no items shows the inventory-full message and dispatches nothing. Otherwise
    /// each received item is taken out of the local list, the reward is applied and
    /// EID_TEMP_BAG_GET is dispatched with 0. A failure dispatches the nonzero result instead.
    /// </summary>
    private void OnProtoGetTempItem(ProtoSimpleGetItem response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            if (response.items.Length == 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_FULL"));
            }
            else
            {
                for (int j = 0; j < response.items.Length; j++)
                {
                    ProtoItemInfo item = response.items[j];

                    // Gem, equipment and badge entries are not stacked, so the first one with the
                    // ID is removed outright.
                    if (item.item_type == (int)EItemType.EQUIP || item.item_type == (int)EItemType.GEM || item.item_type == (int)EItemType.BADGE_ITEM)
                    {
                        for (int k = 0; k < mAllItem.Count; k++)
                        {
                            if (mAllItem[k].ID == item.item_id)
                            {
                                mAllItem[k].Dispose();
                                mAllItem.Remove(mAllItem[k]);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The amount to take off is item_num minus the main inventory's quantity,
                        // read before ProcessReward runs below. Example: item_num 15 with 10 held
                        // gives 5, so a temp entry of 8 drops to 3 and one of 5 or less is
                        // removed.
                        int itemChange = item.item_num - GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(item.item_id);
                        for (int k = 0; k < mAllItem.Count; k++)
                        {
                            if (mAllItem[k].ID == item.item_id)
                            {
                                if (mAllItem[k].Count > itemChange)
                                {
                                    mAllItem[k].Count -= itemChange;
                                }
                                else
                                {
                                    mAllItem[k].Dispose();
                                    mAllItem.Remove(mAllItem[k]);
                                }
                                break;
                            }
                        }
                    }
                }

                // Runs after the temp list is trimmed, because itemChange above depends on the
                // inventory quantity before the reward is applied.
                RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, false);

                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_TEMP_BAG_GET, 0));
            }
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_TEMP_BAG_GET, response.Result));
        }
    }

}
