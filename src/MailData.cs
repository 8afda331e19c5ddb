/*
 * Keeps the client's mail list, fetches it from the server and reuses it until HasNewMail is set.
 * It also sends delete, delete-all and claim-all calls. One mbRequesting flag guards all four
 * calls, so only one can be in flight: each Request method returns early while the flag is set,
 * and each callback clears it first. Results reach the UI as EventMgr events carrying the server
 * result code. A separate flag and timestamp throttle the iWatch email and activity fetches, which
 * run as a chain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MailData
{
    /// <summary>
    /// The public IsRequesting setter lets code outside this class set or clear this flag.
    /// </summary>
    private bool mbRequesting;

    private List<MailItem> mMailList = new List<MailItem>();

    public List<VirtualItem> RewardsGet = new List<VirtualItem>();

    private bool mHasNewMail;

    /// <summary>
    /// True after a successful list fetch; RequestMailList then answers from the stored list until
    /// HasNewMail is set to true.
    /// </summary>
    private bool mHasGotMailList;

    public const int MaxMailNum = 50;

    private bool mbRequestIWatchInfo;

    private bool mbGotIWatchEventInfo;

    /// <summary>
    /// Starts at -3600 so the first iWatch email request passes the 1800-second throttle: right
    /// after startup the difference is already at least 3600.
    /// </summary>
    private float mCurrentRequestIWatchInfoTimestamp = -3600f;

    public bool IsRequesting
    {
        get
        {
            return this.mbRequesting;
        }
        set
        {
            this.mbRequesting = value;
        }
    }

    public List<MailItem> MAilList
    {
        get
        {
            return this.mMailList;
        }
    }

    public void SortMail()
    {
        this.mMailList.Sort();
    }

    public void AddMail(MailItem item)
    {
        this.mMailList.Add(item);
    }

    /// <summary>
    /// True when any mail has an attachment and a state other than 2, the state that claiming all
    /// mail assigns.
    /// </summary>
    public bool HaveReward
    {
        get
        {
            for (int i = 0; i < this.mMailList.Count; i++)
            {
                if (this.mMailList[i].HasAttachment && this.mMailList[i].State != 2)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public void DeleteMail(int id)
    {
        // Walks backwards so RemoveAt never shifts entries not yet visited; every mail with the id
        // is removed, duplicates included.
        for (int i = this.mMailList.Count - 1; i >= 0; i--)
        {
            if (this.mMailList[i].ID == id)
            {
                this.mMailList[i] = null;
                this.mMailList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Returns the first mail with the id, or null.
    /// </summary>
    public MailItem GetMail(int id)
    {
        for (int i = 0; i < this.mMailList.Count; i++)
        {
            if (this.mMailList[i].ID == id)
            {
                return this.mMailList[i];
            }
        }
        return null;
    }

    public bool HasNewMail
    {
        get
        {
            return this.mHasNewMail;
        }
        set
        {
            this.mHasNewMail = value;
            // Only setting true discards the stored list; setting false keeps it.
            if (this.mHasNewMail)
            {
                this.mHasGotMailList = false;
            }
        }
    }

    public bool HasGotMailList
    {
        get
        {
            return this.mHasGotMailList;
        }
    }

    public bool FullMail
    {
        get
        {
            // Full at 50 or more mails.
            return this.mMailList.Count >= MaxMailNum;
        }
    }

    public bool CanShowNotice
    {
        get
        {
            return !GameMgr.Instance.IsDoingStory && !GameMgr.Instance.InStartDungeon;
        }
    }

    public void RequestMailList()
    {
        if (this.mbRequesting)
        {
            return;
        }
        // A stored list is reported at once with result 0 and no server call, while a pending
        // request returns without any event.
        if (this.mHasGotMailList)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ON_GET_MAIL_LIST, 0));
            return;
        }
        this.mHasNewMail = false;
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("email_list", null, new SelreNo.SelreNoCallback(this.OnRequestMailList));
    }

    private void OnRequestMailList(JSONObject response)
    {
        this.mbRequesting = false;
        int num = (int)response[0].n;
        // The list is cleared before the result is checked, so a failed fetch leaves it empty with
        // HasGotMailList unchanged.
        this.mMailList.Clear();
        if (num == 0)
        {
            for (int i = 0; i < response[1].Count; i++)
            {
                JSONObject mailJson = response[1][i];
                // Null entries in response[1] are skipped; the rest are then sorted by MailItem's
                // own ordering.
                if (mailJson != null)
                {
                    MailItem item = new MailItem(mailJson);
                    this.AddMail(item);
                }
            }
            this.mMailList.Sort();
            this.mHasGotMailList = true;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_ON_GET_MAIL_LIST, num));
    }

    public void OnDeleteMailSuccess(JSONObject json)
    {
        // json is the array of deleted ids; ids of 0 are skipped but still counted, so [12, 0, 15]
        // removes mails 12 and 15 and dispatches a count of 3.
        for (int i = 0; i < json.Count; i++)
        {
            int mailId = (int)json[i].n;
            if (mailId != 0)
            {
                this.DeleteMail(mailId);
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_MAIL_DELETE, json.Count));
    }

    /// <summary>
    /// Returns 0 while any mail request is pending, -1 when the mail is unknown or its CanDelete is
    /// false, and 1 once the call is sent.
    /// </summary>
    public int RequestDeleteMail(int id)
    {
        if (this.mbRequesting)
        {
            return 0;
        }
        MailItem mail = this.GetMail(id);
        if (mail == null)
        {
            return -1;
        }
        if (!mail.CanDelete)
        {
            return -1;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("delete_email", new object[]
        {
            id
        }, new SelreNo.SelreNoCallback(this.OnRequestDeleteMail));
        return 1;
    }

    private void OnRequestDeleteMail(JSONObject response)
    {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        // Only a result of 0 removes mails and dispatches EID_MAIL_DELETE; any other result
        // dispatches no event.
        if (result == 0)
        {
            JSONObject deletedIds = response[1];
            this.OnDeleteMailSuccess(deletedIds);
        }
    }

    /// <summary>
    /// The loop only checks whether at least one deletable mail exists, so deletableCount is never
    /// more than 1. The server decides which mails are actually deleted.
    /// </summary>
    public int RequestDeleteAllMail()
    {
        if (this.mbRequesting)
        {
            return 0;
        }
        int deletableCount = 0;
        for (int i = 0; i < this.mMailList.Count; i++)
        {
            if (this.mMailList[i].CanDelete)
            {
                deletableCount++;
                break;
            }
        }
        // Returns 0 while busy and -1 when no mail can be deleted, for example when the list is
        // empty.
        if (deletableCount == 0)
        {
            return -1;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("delete_all_email", new object[0], new SelreNo.SelreNoCallback(this.OnRequestDeleteAllMail));
        return 1;
    }

    private void OnRequestDeleteAllMail(JSONObject response)
    {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0)
        {
            // Handled like a single delete: the id list from the server decides which mails leave
            // the local list.
            JSONObject deletedIds = response[1];
            this.OnDeleteMailSuccess(deletedIds);
        }
    }

    public int RequestCheckAllMail()
    {
        if (this.mbRequesting)
        {
            return 0;
        }
        bool anyUnclaimed = false;
        for (int i = 0; i < this.mMailList.Count; i++)
        {
            if (this.mMailList[i].State != 2)
            {
                anyUnclaimed = true;
                break;
            }
        }
        // An empty list, or one where every mail is in state 2, returns -1 without a call; 0 means
        // a request is pending, and 1 means the call was sent.
        if (!anyUnclaimed)
        {
            return -1;
        }
        this.mbRequesting = true;
        ProtocolProxy.Request<ProtoGetMailReward>("watch_all_email", new object[0], new ResponseCallBack<ProtoGetMailReward>(this.OnProtoGetAllMailReward), false);
        return 1;
    }

    private void AddReward(VirtualItem item)
    {
        bool merged = false;
        for (int i = 0; i < this.RewardsGet.Count; i++)
        {
            if (this.RewardsGet[i].ID == item.ID)
            {
                this.RewardsGet[i].Count += item.Count;
                merged = true;
                break;
            }
        }
        if (!merged)
        {
            this.RewardsGet.Add(item);
        }
    }

    private void OnProtoGetAllMailReward(ProtoGetMailReward response)
    {
        this.mbRequesting = false;
        if (response.Result == 0)
        {
            // On success, every mail with an attachment is set to state 2 locally instead of
            // refetching the list, and the rewards in response.items go to RewardProcess.
            for (int i = 0; i < this.mMailList.Count; i++)
            {
                if (this.mMailList[i].HasAttachment)
                {
                    this.mMailList[i].State = 2;
                }
            }
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items, true);
        }
        // Dispatched for every result code.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CHECK_MAIL, response.Result));
    }

    private void OnRequestCheckMail(JSONObject response)
    {
        this.mbRequesting = false;
        int num = (int)response[0].n;
        if (num == 0)
        {
            for (int i = 0; i < this.mMailList.Count; i++)
            {
                if (this.mMailList[i].HasAttachment)
                {
                    this.mMailList[i].State = 2;
                }
            }
            JSONObject payload = response[1];
            JSONObject rewards = payload[1];
            this.RewardsGet.Clear();
            LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
            for (int j = 0; j < rewards.Count; j++)
            {
                JSONObject rewardJson = rewards[j];
                if (rewardJson.Count >= 3)
                {
                    int itemId = (int)rewards[j][1].n;
                    int itemType = (int)rewards[j][0].n;
                    int total = (int)rewards[j][2].n;
                    VirtualItem virtualItem = null;
                    if (itemType == (int)EItemType.BASE)
                    {
                        virtualItem = VirtualItem.Creator(itemId, itemType, total - localPlayerInfo.GetBaseMoney(itemId));
                    }
                    else
                    {
                        virtualItem = VirtualItem.Creator(itemId, itemType, total - localPlayerInfo.Inventory.GetItemQuantity(itemId));
                    }
                    if (virtualItem != null)
                    {
                        this.AddReward(virtualItem);
                    }
                    VirtualItem rewardItem = VirtualItem.Creator(itemId, itemType, total);
                    UIUtility.ReceiveReward(rewardItem);
                }
                else if (rewardJson.Count == 2)
                {
                    long edid = rewards[j][0].n;
                    int itemId = (int)rewards[j][1].n;
                    VirtualItem virtualItem = VirtualItem.Creator(itemId);
                    virtualItem.Count = 1;
                    this.AddReward(virtualItem);
                    if (virtualItem.Type == (int)EItemType.GEM)
                    {
                        UIUtility.ReveiveGemFromServer(edid, itemId);
                    }
                    else if (virtualItem.Type == (int)EItemType.EQUIP)
                    {
                        UIUtility.ReceiveEquip(edid, itemId);
                    }
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CHECK_MAIL, num));
    }

    public void RequestIWatchEmailContents()
    {
        // Skips while either iWatch fetch is pending, or while less than 1800 seconds (30 minutes)
        // of real time have passed since the last non-empty email response.
        if (this.mbRequestIWatchInfo || Time.realtimeSinceStartup - this.mCurrentRequestIWatchInfoTimestamp < 1800f)
        {
            return;
        }
        this.mbRequestIWatchInfo = true;
        Log.w("Hello RequestIWatchEmailContents...", new object[0]);
        ProtocolProxy.Request<ProtoIWatchEmailContents>("iwatch_get_email", new object[]
        {
            0,
            8
        }, new ResponseCallBack<ProtoIWatchEmailContents>(this.OnProtoIWatchEmailContents), false);
    }

    private void OnProtoIWatchEmailContents(ProtoIWatchEmailContents response)
    {
        // Cleared before chaining, since RequestIWatchEventContents would otherwise see the shared
        // flag set and return.
        this.mbRequestIWatchInfo = false;
        // An empty email response leaves the timestamp alone, so the next call can fetch again at
        // once.
        if (response.EmailContents.Length > 0)
        {
            this.mCurrentRequestIWatchInfoTimestamp = Time.realtimeSinceStartup;
        }
        this.RequestIWatchEventContents();
    }

    public void RequestIWatchEventContents()
    {
        // Once a non-empty activity response sets mbGotIWatchEventInfo, this fetch is not sent
        // again, since nothing in this class clears that flag.
        if (this.mbRequestIWatchInfo || this.mbGotIWatchEventInfo)
        {
            return;
        }
        this.mbRequestIWatchInfo = true;
        Log.w("Hello RequestIWatchEventContents...", new object[0]);
        ProtocolProxy.Request<ProtoIWatchEventContents>("iwatch_get_activity", new object[]
        {
            -1
        }, new ResponseCallBack<ProtoIWatchEventContents>(this.OnProtoIWatchEventContents), false);
    }

    private void OnProtoIWatchEventContents(ProtoIWatchEventContents response)
    {
        this.mbRequestIWatchInfo = false;
        if (response.EventContents.Length > 0)
        {
            this.mbGotIWatchEventInfo = true;
        }
    }
}
