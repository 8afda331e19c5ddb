/*
 * Keeps client state for a fixed seven-day activity: one SevenDaysItem per day, the current day
 * number derived from a start time, and the ids of the tasks unlocked so far. Claiming a day's
 * welfare and buying a discounted item each go to the server in one of two ways. When
 * RewardProcess.ENABLE_REWARD_PROCESSOR is set they go through ProtocolProxy; otherwise they go
 * through an rpc call whose JSON reply is parsed here. Each request saves its day and item index
 * in fields for the reply handler, and mbRequesting blocks a second request until a reply clears
 * it. Every reply ends by dispatching UpdateActivityState with the result code.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SevenDaysActivityData
{
    /// <summary>
    /// Activity key for the per-day table rows built in the constructors.
    /// </summary>
    public const int activity_quest_type = 3;
    public const int State_CanSign = 0;

    /// <summary>
    /// Shared in-flight flag for both claiming and buying. Reply handlers clear it whatever the
    /// result.
    /// </summary>
    bool mbRequesting;
    public bool mbInfoGot;
    /// <summary>
    /// Midnight seven days after the local start date; SetEndTime derives mOpenDay from it.
    /// </summary>
    DateTime mCalculationEndTime;
    long mStartTime;
    /// <summary>
    /// 1-based current day, kept within 1..7 by SetEndTime. It stays 0 until a start time is set.
    /// </summary>
    int mOpenDay;
    SevenDaysItem[] mSevenDayInfos = new SevenDaysItem[7];
    List<int> mShowTaskIDs;
    /// <summary>
    /// Day and offer index of the request in flight, saved so the reply handler knows what to mark.
    /// </summary>
    int mGetDay = 0;
    int mHalfPriceItemIndex = 0;

    /// <summary>
    /// Leaves the start time, end time and open day unset; assigning StartTime later fills them.
    /// </summary>
    public SevenDaysActivityData()
    {
        for (int i = 0; i < 7; ++i)
        {
            mSevenDayInfos[i] = new SevenDaysItem(i + 1, activity_quest_type);
        }
    }

    public SevenDaysActivityData(long startTime)
    {
        SetEndTime(startTime);
        for (int i = 0; i < 7; ++i)
        {
            mSevenDayInfos[i] = new SevenDaysItem(i + 1, activity_quest_type);
        }
    }

    /// <summary>
    /// Built on first read. Later changes to OpenDay refresh it through SetShowTasks.
    /// </summary>
    public List<int> ShowTaskIDs
    {
        get
        {
            if (mShowTaskIDs == null)
            {
                mShowTaskIDs = new List<int>();
                SetShowTasks();
            }

            return mShowTaskIDs;
        }
    }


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

    public SevenDaysItem[] SevenDayInfos
    {
        get
        {
            return mSevenDayInfos;
        }
        set
        {
            mSevenDayInfos = value;
        }
    }

    public DateTime CalculationEndTime
    {
        get { return mCalculationEndTime; }
    }

    public long StartTime
    {
        get
        {
            return mStartTime;
        }
        // Setting the start time also recomputes the end time and the open day.
        set
        {
            mStartTime = value;
            SetEndTime(mStartTime);
        }
    }

    public int OpenDay
    {
        get
        {
            return mOpenDay;
        }
        set
        {
            // Rebuilds the shown task ids only when the day actually changes.
            if (mOpenDay != value)
            {
                mOpenDay = value;
                SetShowTasks();
            }
        }
    }

    public void Dispose()
    {
        if (mSevenDayInfos != null)
        {
            for (int i = 0; i < mSevenDayInfos.Length; ++i)
            {
                if (mSevenDayInfos[i] != null)
                {
                    mSevenDayInfos[i].Dispose();
                    mSevenDayInfos[i] = null;
                }
            }


            mSevenDayInfos = null;
        }
    }

    /// <summary>
    /// Floors the local start to midnight and adds 7 days. The open day is 7 minus the whole days
    /// left: 6 days 14 hours left gives 1, and 14 hours left gives 7. TimeSpan.Days truncates
    /// toward zero, so less than a day past the end still gives 7. Further past the end or before
    /// the start, the value falls outside 1..7 and is reset to 1.
    /// </summary>
    private void SetEndTime(long startTime)
    {
        DateTime localTime = TimeSync.ToLocalTime(DateTimeUtil.fromUTP(startTime));
        mCalculationEndTime = localTime.Subtract(localTime.TimeOfDay).AddDays(7);

        {
            TimeSpan duration = new TimeSpan(mCalculationEndTime.Ticks - TimeSync.LocalDateTime.Ticks);
            mOpenDay = 7 - duration.Days;
            if (mOpenDay <= 0 || mOpenDay > 7)
            {
                mOpenDay = 1;
            }
        }

    }

    /// <summary>
    /// Collects the task ids of days 1 through mOpenDay in day order. With mOpenDay 3 it lists the
    /// first three days' targets; with 0 the list stays empty.
    /// </summary>
    private void SetShowTasks()
    {
        if (mShowTaskIDs == null)
        {
            mShowTaskIDs = new List<int>();
        }
        else
        {
            mShowTaskIDs.Clear();
        }

        for (int i = 0; i < mOpenDay; ++i)
        {
            SevenDaysItem sevenDay = mSevenDayInfos[i];
            if (sevenDay != null)
            {
                List<TaskItem> targetTasks = sevenDay.TodayTarget;
                for (int j = 0; j < targetTasks.Count; ++j)
                {
                    mShowTaskIDs.Add(targetTasks[j].ID);
                }
            }
        }
    }


    /// <summary>
    /// A request made while another is in flight is dropped silently. The day is saved for the
    /// reply handler to mark.
    /// </summary>
    public void RequestGetSevenDaysWelfare(int day)
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        mGetDay = day;
        if (RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            ProtocolProxy.Request<ProtoSimpleGetItem>("gs_get_7days_reward", new object[] { day }, OnRequestGet7DaysReward, false);
        }
        else
        {
            GameMgr.Instance.rpc.DesCall("gs_get_7days_reward", new object[] { day }, OnRequestGetSevenDaysWelfare);
        }
    }
    /// <summary>
    /// Marks the day claimed only if it is within 1..7 and has welfare items, then grants the items
    /// through RewardProcess. The result code is dispatched even on failure.
    /// </summary>
    void OnRequestGet7DaysReward(ProtoSimpleGetItem response)
    {
        mbRequesting = false;

        if (response.Result == 0)
        {
            if (mGetDay > 0 && mGetDay < 8)
            {
                SevenDaysItem sevenDayInfo = mSevenDayInfos[mGetDay - 1];
                if (sevenDayInfo != null && sevenDayInfo.WelfareItem != null)
                {
                    sevenDayInfo.IsGetWelfare = true;
                }
            }
            RewardProcess.ProcessReward(RewardFrom.SevenDays, response.items);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UpdateActivityState, (int)response.Result));
    }

    void OnRequestGetSevenDaysWelfare(JSONObject response)
    {
        Log.d("OnRequestGetSevenDaysWelfare" + response.Print(false));
        mbRequesting = false;
        // Element 0 is the result code. Element 1 holds three item lists, read below as the boy,
        // equip and gem groups.
        int ret = (int)response[0].n;
        if (ret == 0)
        {
            JSONObject ja = response[1];
            JSONObject boyItems = ja[0];
            JSONObject equipItems = ja[1];
            JSONObject dayItems = ja[2];

            List<VirtualItem> items = new List<VirtualItem>();

            if (boyItems != null && boyItems.Count > 0)
            {
                // The first boy entry may itself hold three nested lists of cards, equips and
                // gems. When all three are empty, the boy entries are instead read directly as
                // item triples.
                JSONObject reward = boyItems[0];
                if (reward != null && reward.Count > 0)
                {
                    JSONObject boyCard = reward[0];
                    JSONObject itemCards = reward[1];
                    JSONObject gemCards = reward[2];
                    if (boyCard != null && boyCard.Count > 0)
                    {
                        for (int i = 0; i < boyCard.Count; ++i)
                        {
                            // Two identical items are built. vi is handed to ReceiveReward, while
                            // itemData gets its count from GetItemCount for the popup; that count
                            // is computed before vi is received.
                            VirtualItem vi = VirtualItem.Creator((int)boyCard[i][1].n, (int)boyCard[i][0].n, (int)boyCard[i][2].n);
                            VirtualItem itemData = VirtualItem.Creator((int)boyCard[i][1].n, (int)boyCard[i][0].n, (int)boyCard[i][2].n);
                            itemData.Count = GetItemCount(itemData);
                            UIUtility.ReceiveReward(vi);
                            items.Add(itemData);
                        }

                    }
                    if (itemCards != null && itemCards.Count > 0)
                    {
                        for (int i = 0; i < itemCards.Count; ++i)
                        {
                            EquipItemNew newItem = new EquipItemNew((int)itemCards[i][1].n, (long)((int)itemCards[i][0].n), 1);
                            newItem.Count = 1;
                            GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(itemCards[i][0].n, (int)itemCards[i][1].n);
                            items.Add(newItem);
                        }
                    }
                    if (gemCards != null && gemCards.Count > 0)
                    {
                        for (int i = 0; i < gemCards.Count; ++i)
                        {
                            GemItem gem = new GemItem((int)gemCards[i][1].n, 0, (long)((int)gemCards[i][0].n));
                            gem.Count = 1;
                            GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem, false);
                            items.Add(gem);
                        }
                    }
                    if ((boyCard == null || boyCard.Count <= 0) && (itemCards == null || itemCards.Count <= 0) && (gemCards == null || gemCards.Count <= 0))
                    {
                        for (int i = 0; i < boyItems.Count; ++i)
                        {
                            VirtualItem vi = VirtualItem.Creator((int)boyItems[i][1].n, (int)boyItems[i][0].n, (int)boyItems[i][2].n);
                            VirtualItem itemData = VirtualItem.Creator((int)boyItems[i][1].n, (int)boyItems[i][0].n, (int)boyItems[i][2].n);
                            itemData.Count = GetItemCount(itemData);
                            UIUtility.ReceiveReward(vi);
                            items.Add(itemData);
                        }
                    }
                }
            }

            // The equip and gem lists are read without a null check. Each entry adds one item with
            // count 1, using entry values 1 and 0 as constructor arguments.
            for (int i = 0; i < equipItems.Count; ++i)
            {
                EquipItemNew newItem = new EquipItemNew((int)equipItems[i][1].n, (long)((int)equipItems[i][0].n), 1);
                newItem.Count = 1;
                GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(equipItems[i][0].n, (int)equipItems[i][1].n);
                items.Add(newItem);
            }

            for (int i = 0; i < dayItems.Count; ++i)
            {
                GemItem gem = new GemItem((int)dayItems[i][1].n, 0, (long)((int)dayItems[i][0].n));
                gem.Count = 1;
                GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem, false);
                items.Add(gem);
            }

            // The popup is shown only when the claimed day has welfare items, and in that case the
            // day is also marked claimed.
            if (mGetDay > 0 && mGetDay < 8 && mSevenDayInfos[mGetDay - 1] != null)
            {
                SevenDaysItem sevenDay = mSevenDayInfos[mGetDay - 1];
                if (sevenDay != null && sevenDay.WelfareItem != null)
                {
                    sevenDay.IsGetWelfare = true;

                    UIManager.Instance.MessagePopupGet(items);
                }
            }

            items.Clear();
            items = null;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UpdateActivityState, (int)ret));
    }

    /// <summary>
    /// Returns 1 when a request is already in flight and nothing is sent, and 0 when a request was
    /// sent.
    /// </summary>
    public int RequestBuySevenDaysGift(int day, int index)
    {
        if (mbRequesting)
        {
            return 1;
        }
        mbRequesting = true;
        mGetDay = day;
        mHalfPriceItemIndex = index;
        if (RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            ProtocolProxy.Request<ProtoGsBuy7DaysItem>("gs_buy_7days_item", new object[] { day, index }, OnProtoGsBuy7DaysItem, false);
        }
        else
        {
            // This path sends the same day and item index as the reward-processor path.
            GameMgr.Instance.rpc.DesCall("gs_buy_7days_item", new object[] { day, index }, OnRequestBuySevenDaysGift);
        }
        return 0;
    }
    /// <summary>
    /// Marks the offer bought only when the saved day is within 1..7 and the saved index is within
    /// that day's offers. It then sets credit from response.money and grants the items.
    /// </summary>
    void OnProtoGsBuy7DaysItem(ProtoGsBuy7DaysItem response)
    {
        mbRequesting = false;
        if (response.Result == 0)
        {
            if (mGetDay > 0 && mGetDay < 8)
            {
                SevenDaysItem sevenDayInfo = mSevenDayInfos[mGetDay - 1];
                if (sevenDayInfo != null && sevenDayInfo.HalfPriceItems.Count > mHalfPriceItemIndex)
                {
                    sevenDayInfo.HalfPriceItems[mHalfPriceItemIndex].isBuy = true;
                }
            }

            GameMgr.Instance.LocalPlayerInfo.Credit = response.money;
            RewardProcess.ProcessReward(RewardFrom.SevenDaysBuy, response.items);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UpdateActivityState, (int)response.Result));
    }
    /// <summary>
    /// Parses the same item layout as the welfare reply. Position 3 of element 1 additionally holds
    /// the new credit value.
    /// </summary>
    void OnRequestBuySevenDaysGift(JSONObject response)
    {
        Log.d("OnRequestBuySevenDaysGift" + response.Print(false));
        mbRequesting = false;
        int ret = (int)response[0].n;
        if (ret == 0)
        {
            JSONObject ja = response[1];
            JSONObject boyItems = ja[0];
            JSONObject equipItems = ja[1];
            JSONObject gemItems = ja[2];

            List<VirtualItem> items = new List<VirtualItem>();

            if (boyItems != null && boyItems.Count > 0)
            {
                JSONObject reward = boyItems[0];
                if (reward != null && reward.Count > 0)
                {
                    JSONObject boyCard = reward[0];
                    JSONObject itemCards = reward[1];
                    JSONObject gemCards = reward[2];
                    if (boyCard != null && boyCard.Count > 0)
                    {
                        for (int i = 0; i < boyCard.Count; ++i)
                        {
                            VirtualItem vi = VirtualItem.Creator((int)boyCard[i][1].n, (int)boyCard[i][0].n, (int)boyCard[i][2].n);
                            VirtualItem itemData = VirtualItem.Creator((int)boyCard[i][1].n, (int)boyCard[i][0].n, (int)boyCard[i][2].n);
                            itemData.Count = GetItemCount(itemData);
                            UIUtility.ReceiveReward(vi);
                            items.Add(itemData);
                        }
                    }
                    if (itemCards != null && itemCards.Count > 0)
                    {
                        for (int i = 0; i < itemCards.Count; ++i)
                        {
                            EquipItemNew newItem = new EquipItemNew((int)itemCards[i][1].n, (long)((int)itemCards[i][0].n), 1);
                            newItem.Count = 1;
                            GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(itemCards[i][0].n, (int)itemCards[i][1].n);
                            items.Add(newItem);
                        }
                    }
                    if (gemCards != null && gemCards.Count > 0)
                    {
                        for (int i = 0; i < gemCards.Count; ++i)
                        {
                            GemItem gem = new GemItem((int)gemCards[i][1].n, 0, (long)((int)gemCards[i][0].n));
                            gem.Count = 1;
                            GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem, false);
                            items.Add(gem);
                        }
                    }
                    if ((boyCard == null || boyCard.Count <= 0) && (itemCards == null || itemCards.Count <= 0) && (gemCards == null || gemCards.Count <= 0))
                    {
                        for (int i = 0; i < boyItems.Count; ++i)
                        {
                            VirtualItem vi = VirtualItem.Creator((int)boyItems[i][1].n, (int)boyItems[i][0].n, (int)boyItems[i][2].n);
                            VirtualItem itemData = VirtualItem.Creator((int)boyItems[i][1].n, (int)boyItems[i][0].n, (int)boyItems[i][2].n);
                            itemData.Count = GetItemCount(itemData);
                            UIUtility.ReceiveReward(vi);
                            items.Add(itemData);
                        }
                    }
                }
            }

            for (int i = 0; i < equipItems.Count; ++i)
            {
                EquipItemNew newItem = new EquipItemNew((int)equipItems[i][1].n, (long)((int)equipItems[i][0].n), 1);
                newItem.Count = 1;
                GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(equipItems[i][0].n, (int)equipItems[i][1].n);
                items.Add(newItem);
            }

            for (int i = 0; i < gemItems.Count; ++i)
            {
                GemItem gem = new GemItem((int)gemItems[i][1].n, 0, (long)((int)gemItems[i][0].n));
                gem.Count = 1;
                GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem, false);
                items.Add(gem);
            }

            // Credit is overwritten with the server's value rather than reduced by the price.
            GameMgr.Instance.LocalPlayerInfo.Credit = (int)ja[3].n;

            // The popup appears only when the saved offer index exists for that day.
            if (mGetDay > 0 && mGetDay < 8 && mSevenDayInfos[mGetDay - 1] != null)
            {
                SevenDaysItem sevenDayInfo = mSevenDayInfos[mGetDay - 1];
                if (sevenDayInfo != null && sevenDayInfo.HalfPriceItems.Count > mHalfPriceItemIndex)
                {
                    sevenDayInfo.HalfPriceItems[mHalfPriceItemIndex].isBuy = true;
                    UIManager.Instance.MessagePopupGet(items);
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UpdateActivityState, (int)ret));
    }

    /// <summary>
    /// Subtracts the current gold, credit, stamina or inventory quantity from the payload's count,
    /// then writes the difference back into item.Count and returns it. For example, a gold count of
    /// 1500 with 1000 held gives 500; a count below the holding gives a negative number.
    /// </summary>
    int GetItemCount(VirtualItem item)
    {
        int id = item.ID;
        if (id == (int)ECurrencyType.ECT_Gold)
        {
            item.Count -= GameMgr.Instance.LocalPlayerInfo.Gold;
        }
        else if (id == (int)ECurrencyType.ECT_Cash)
        {
            item.Count -= GameMgr.Instance.LocalPlayerInfo.Credit;
        }
        else if (id == (int)ECurrencyType.ECT_Stamina)
        {
            item.Count -= GameMgr.Instance.LocalPlayerInfo.CurrentStamina;
        }
        else
        {
            item.Count -= GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(id);
        }

        return item.Count;
    }
}
