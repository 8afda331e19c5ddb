/*
 * Keeps the client-side state of a seven-day activity that runs in week four: seven SevenDaysItem
 * day entries, each holding a daily welfare reward, half-price items and task targets, plus a run
 * window derived from a start time. The public Request methods allow one server call at a time
 * through a shared busy flag. They store the day and item index in fields that the matching reply
 * handler reads to mark the right entry. Welfare and purchase requests use either typed
 * ProtocolProxy replies or a JSON RPC reply parsed by hand, chosen by
 * RewardProcess.ENABLE_REWARD_PROCESSOR. Quest-list replies and OnUpdateData refresh task flags
 * and re-sort each day's tasks, and results reach callers through EventMgr events or a callback.
 */
using System;
using System.Collections.Generic;

public class FourthWeekActivityData
{
    public const int weekNum = 4;

    /// <summary>
    /// Called by RequestTaskReward and RequestQuestStatus only when the reply result is zero; on
    /// failure those methods show an error or dispatch an event instead.
    /// </summary>
    public delegate void RequestCallback();

    //是否正在请求数据
    private bool mbRequesting;

    //是否已经得到一~七的数据
    public bool mbInfoGot = false;

    //结算时间和开始时间
    private DateTime mCalculationEndTime;
    /// <summary>
    /// Both are midnight dates set by SetEndTime: the start is 21 days after the date of the start
    /// time, and the end is 7 days after the start.
    /// </summary>
    private DateTime mCalculationStartTime;
    //开始时间(long)
    private long mStartTime;

    //开始天数
    private int mOpenDay;

    //更新数据天数
    private int mGetDay;

    //半价购买的索引
    private int mHalfPriceItemIndex;

    //七日的数据
    private SevenDaysItem[] mSevenDayInfos = new SevenDaysItem[7];

    /// <summary>
    /// Leaves the timing fields at their defaults, so CalculationStartTime, CalculationEndTime and
    /// OpenDay are only derived once StartTime is set. Each day gets day number i+1 and the same 6
    /// that the requests send.
    /// </summary>
    public FourthWeekActivityData()
    {
        //默认创建每天
        for (int i = 0; i < 7; i++)
        {
            mSevenDayInfos[i] = new SevenDaysItem(i + 1, 6);
        }
    }

    /// <summary>
    /// This constructor computes the window but does not store startTime, so the StartTime getter
    /// returns 0 until the setter is used.
    /// </summary>
    public FourthWeekActivityData(long startTime)
    {
        SetEndTime(startTime);

        //creat the seven days infos
        for (int i = 0; i < 7; i++)
        {
            mSevenDayInfos[i] = new SevenDaysItem(i + 1, 6);
        }
    }
    /// <summary>
    /// This is the single busy flag shared by every request method. Setting it to false from
    /// outside lets a new request start before the pending reply arrives, and that reply would then
    /// read mGetDay and mHalfPriceItemIndex as the newer request left them.
    /// </summary>
    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }

    /// <summary>
    /// Handlers index this array by mGetDay - 1 and loop over seven days, so any replacement array
    /// needs at least seven non-null entries.
    /// </summary>
    public SevenDaysItem[] SevenDayInfos
    {
        get { return mSevenDayInfos; }
        set { mSevenDayInfos = value; }
    }

    public DateTime CalculationEndTime
    {
        get { return mCalculationEndTime; }
    }

    public DateTime CalculationStartTime
    {
        get { return mCalculationStartTime; }
    }

    /// <summary>
    /// Each assignment recomputes the window and overwrites OpenDay, discarding any value set
    /// through OpenDay earlier.
    /// </summary>
    public long StartTime
    {
        set
        {
            mStartTime = value;
            SetEndTime(mStartTime);
        }

        get
        {
            return mStartTime;
        }
    }

    /// <summary>
    /// SetEndTime writes mOpenDay directly and does not go through this setter.
    /// </summary>
    public int OpenDay
    {
        get { return mOpenDay; }
        set
        {
            if (mOpenDay != value)
            {
                mOpenDay = value;
            }
        }
    }

    /// <summary>
    /// 销毁数据
    /// </summary>
    public void Dispose()
    {
        // After Dispose, SevenDayInfos is null. Later requests or replies that index it would
        // fail, apart from the null checks in RequestQuestStatus, OnUpdateData and the task-reward
        // reply.
        if (mSevenDayInfos != null)
        {
            // Each day entry is disposed before its slot is nulled, and then the array reference
            // itself is dropped.
            for (int i = 0; i < mSevenDayInfos.Length; i++)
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
    /// Derives the run window and the current day number. For example, if the local time is 2.5
    /// days before the calculation end, ts.Days is 2 and OpenDay becomes 5.
    /// </summary>
    private void SetEndTime(long startTime)
    {
        DateTime temptDateTime;
        // startTime is multiplied by 10,000,000 ticks per second, so it is read as seconds and
        // then shifted by TimeSync.TIME_ZERO.
        DateTime tempDateTime2 = new DateTime(startTime * 10000000);
        temptDateTime = new DateTime(tempDateTime2.Ticks + TimeSync.TIME_ZERO.Ticks);
        // Dropping the time of day makes the window start and end at midnight.
        DateTime todayDateTime = new DateTime(temptDateTime.Year, temptDateTime.Month, temptDateTime.Day);
        mCalculationStartTime = todayDateTime.AddDays(21);
        mCalculationEndTime = mCalculationStartTime.AddDays(7);
        TimeSpan ts = new TimeSpan(mCalculationEndTime.Ticks - TimeSync.LocalDateTime.Ticks);
        // TimeSpan.Days truncates toward zero, so any time in the last day before the end gives
        // Days 0 and OpenDay 7.
        mOpenDay = 7 - ts.Days;
        // Times after the end give OpenDay 8 or more, and times well before the start give 0 or
        // less. Both fall back to day 1.
        if (mOpenDay <= 0 || mOpenDay > 7)
        {
            mOpenDay = 1;
        }
    }


    /// <summary>
    /// Unlike the other request methods, this one returns nothing and silently drops a call made
    /// while busy. mGetDay holds the day number (1 to 7) for the reply handler.
    /// </summary>
    public void RequestGetSevenDaysWelfare(int day)
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;

        mGetDay = day;

        // Both paths send the same arguments and differ only in how the reply is delivered and
        // parsed.
        if (RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            ProtocolProxy.Request<ProtoSimpleGetItem>(
                "quest_7days_reward",
                new object[] { 6, day },
                OnRequestGet7DaysReward);
        }
        else
        {
            GameMgr.Instance.rpc.DesCall("quest_7days_reward", new object[] { 6, day }, OnRequestGetSevenDaysWelfare);
        }
    }

    /// <summary>
    /// Typed welfare reply. The busy flag is released before the result is checked, so a failed
    /// reply also frees the guard.
    /// </summary>
    private void OnRequestGet7DaysReward(ProtoSimpleGetItem response)
    {
        mbRequesting = false;
        if (response.Result == 0)
        {
            // Only day numbers 1 to 7 map to an entry, and anything else skips the marking but
            // still processes the reward.
            if (mGetDay > 0 && mGetDay < 8)
            {
                SevenDaysItem dayItem = mSevenDayInfos[mGetDay - 1];

                // A day without a WelfareItem is not marked as taken.
                if (dayItem != null && dayItem.WelfareItem != null)
                {
                    dayItem.IsGetWelfare = true;
                }
            }

            RewardProcess.ProcessReward(RewardFrom.SevenDays, response.items);
        }
        // Dispatched with the result code on success and failure alike, so listeners must check
        // the code.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.FOURTH_WEEK_ACTIVITY_GET_STATUS_BACK, response.Result));
    }

    /// <summary>
    /// JSON welfare reply. response[0] is the status and response[1] holds the item groups. The
    /// items are applied to the player here, field by field, and then shown in one popup.
    /// </summary>
    private void OnRequestGetSevenDaysWelfare(JSONObject response)
    {
        Log.d("OnRequestGetSevenDaysWelfare" + response.Print());
        mbRequesting = false;

        int result = (int)response[0].n;
        if (result == 0)
        {
            //返回物品
            JSONObject jsonItems = response[1];
            // jsonItems[0] holds the general items, jsonItems[1] the equipment and jsonItems[2]
            // the gems.
            JSONObject items = jsonItems[0];
            JSONObject equipItem = jsonItems[1];
            JSONObject gemItem = jsonItems[2];
            List<VirtualItem> itemsList = new List<VirtualItem>();
            // items[0] is first read as three nested lists (general, equipment, gems). If all
            // three are empty, items is read again as a flat list of entries further down.
            if (items != null && items.Count > 0)
            {
                JSONObject item = items[0];
                if (item != null && item.Count > 0)
                {
                    if (item[0] != null && item[0].Count > 0)//status
                    {
                        for (int j = 0; j < item[0].Count; j++)
                        {
                            // The same entry is built twice. vritem is handed to ReceiveReward,
                            // while shownItem has the current holdings subtracted and is kept only
                            // for the popup.
                            VirtualItem vritem = VirtualItem.Creator((int)item[0][j][1].n, (int)item[0][j][0].n, (int)item[0][j][2].n);
                            // shownItem's count goes through GetItemCount before ReceiveReward
                            // runs on vritem, so the subtraction uses holdings as they were before
                            // that call.
                            VirtualItem shownItem = VirtualItem.Creator((int)item[0][j][1].n, (int)item[0][j][0].n, (int)item[0][j][2].n);
                            shownItem.Count = GetItemCount(shownItem);
                            UIUtility.ReceiveReward(vritem);
                            itemsList.Add(shownItem);
                        }
                    }
                    if (item[1] != null && item[1].Count > 0)//equpi
                    {
                        for (int j = 0; j < item[1].Count; j++)
                        {
                            // The display copy takes entry[1] and then entry[0], and the same two
                            // values go to AddEquipItem in the opposite order. Each entry counts
                            // as a single piece.
                            EquipItemNew eqItem = new EquipItemNew((int)item[1][j][1].n, (int)item[1][j][0].n, 1);
                            eqItem.Count = 1;
                            GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(item[1][j][0].n, (int)item[1][j][1].n);
                            itemsList.Add((VirtualItem)eqItem);
                        }
                    }
                    if (item[2] != null && item[2].Count > 0)
                    {
                        for (int j = 0; j < item[2].Count; j++)
                        {
                            // Gems are built with entry[1] as the first argument, 0 as the second
                            // and entry[0] as a long, and each is counted as one.
                            GemItem gem = new GemItem((int)item[2][j][1].n, 0, (long)item[2][j][0].n);
                            gem.Count = 1;
                            GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem);
                            itemsList.Add((VirtualItem)gem);
                        }
                    }
                    // Reached when none of the three nested lists has entries. Each element of
                    // items is then treated as one general-item entry with the same three fields.
                    if ((item[0] == null || item[0].Count <= 0) && (item[1] == null || item[1].Count <= 0) && (item[2] == null || item[2].Count <= 0))
                    {
                        JSONObject itemTmp = (JSONObject)items;
                        //status
                        if (itemTmp != null && itemTmp.Count > 0)
                        {
                            for (int j = 0; j < itemTmp.Count; j++)
                            {
                                VirtualItem vritem = VirtualItem.Creator((int)items[j][1].n, (int)items[j][0].n, (int)items[j][2].n);
                                VirtualItem shownItem = VirtualItem.Creator((int)items[j][1].n, (int)items[j][0].n, (int)items[j][2].n);
                                shownItem.Count = GetItemCount(shownItem);
                                UIUtility.ReceiveReward(vritem);
                                itemsList.Add(shownItem);
                            }
                        }
                    }
                }
            }
            // The top-level equipment and gem lists are applied after the nested ones in the same
            // way, so a reply can carry rewards in both places.
            for (int j = 0; j < equipItem.Count; j++)
            {
                EquipItemNew eqItem = new EquipItemNew((int)equipItem[j][1].n, (int)equipItem[j][0].n, 1);
                eqItem.Count = 1;
                GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(equipItem[j][0].n, (int)equipItem[j][1].n);
                itemsList.Add((VirtualItem)eqItem);
            }

            for (int j = 0; j < gemItem.Count; j++)
            {
                GemItem gem = new GemItem((int)gemItem[j][1].n, 0, (long)gemItem[j][0].n);
                gem.Count = 1;
                GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem);
                itemsList.Add((VirtualItem)gem);
            }

            // The items were already added to the player above. This check only decides whether
            // the day is marked as taken and whether the popup is shown.
            if (mGetDay > 0 && mGetDay < 8 && mSevenDayInfos[mGetDay - 1] != null)
            {
                SevenDaysItem dayItem = mSevenDayInfos[mGetDay - 1];

                if (dayItem != null && dayItem.WelfareItem != null)
                {
                    dayItem.IsGetWelfare = true;
                    UIManager.Instance.MessagePopupGet(itemsList);
                }
            }

            itemsList.Clear();
            itemsList = null;
        }
        //消息返回
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.FOURTH_WEEK_ACTIVITY_GET_STATUS_BACK, result));
    }

    /// <summary>
    /// 请求入口
    /// </summary>
    /// <param name="day">购买的天数</param>
    /// <param name="index">物品索引</param>
    /// <returns></returns>
    public int RequestBuySevenDaysGift(int day, int index)
    {
        // Returns 1 when another request is pending and 0 once the call is sent. The result of the
        // purchase itself arrives later through FOURTH_WEEK_ACTIVITY_GET_STATUS_BACK.
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;

        // The day and item index are kept in fields because the reply handlers take no arguments
        // that identify the purchase.
        mGetDay = day;

        mHalfPriceItemIndex = index;

        if (RewardProcess.ENABLE_REWARD_PROCESSOR)
        {
            ProtocolProxy.Request<ProtoGsBuy7DaysItem>(
                "buy_task_7days_item",
                new object[] { 6, day, index },
                OnProtoGsBuy7DaysItem);
        }
        else
        {
            // This path sends the same 6, day and item index as the reward-processor path.
            GameMgr.Instance.rpc.DesCall("buy_task_7days_item", new object[] { 6, day, index }, OnRequestBuySevenDaysGift);
        }

        return 0;
    }

    /// <summary>
    /// Typed purchase reply. The half-price item is marked as bought only when the stored index
    /// lies within that day's HalfPriceItems.
    /// </summary>
    private void OnProtoGsBuy7DaysItem(ProtoGsBuy7DaysItem response)
    {
        mbRequesting = false;
        if (response.Result == 0)
        {
            if (mGetDay > 0 && mGetDay < 8)
            {
                SevenDaysItem dayItem = mSevenDayInfos[mGetDay - 1];

                if (dayItem != null && dayItem.HalfPriceItems.Count > mHalfPriceItemIndex)
                {
                    dayItem.HalfPriceItems[mHalfPriceItemIndex].isBuy = true;
                }
            }

            //之前的购买处理是在资源返回之前就直接处理了，可能会出现显示强制重新登录，导致直接退出游戏，但是购买货币显示还是没有的情况
            GameMgr.Instance.LocalPlayerInfo.Credit = response.money;

            // This runs after Credit is overwritten with the server's money value.
            RewardProcess.ProcessReward(RewardFrom.SevenDaysBuy, response.items);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.FOURTH_WEEK_ACTIVITY_GET_STATUS_BACK, response.Result));
    }

    /// <summary>
    /// JSON purchase reply. Its layout matches the welfare reply, plus jsonItems[3], which carries
    /// the player's credit after the purchase.
    /// </summary>
    private void OnRequestBuySevenDaysGift(JSONObject response)
    {
        Log.d("OnRequestBuySevenDaysGift" + response.Print());
        mbRequesting = false;

        //status
        int result = (int)response[0].n;
        if (result == 0)
        {          
            //返回物品
            JSONObject jsonItems = response[1];
            JSONObject items = jsonItems[0];
            JSONObject equipItem = jsonItems[1];
            JSONObject gemItem = jsonItems[2];
            List<VirtualItem> itemsList = new List<VirtualItem>();
            if (items != null && items.Count > 0)
            {
                JSONObject item = items[0];
                if (item != null && item.Count > 0)
                {
                    if (item[0] != null && item[0].Count > 0)//status
                    {
                        for (int j = 0; j < item[0].Count; j++)
                        {
                            VirtualItem vritem = VirtualItem.Creator((int)item[0][j][1].n, (int)item[0][j][0].n, (int)item[0][j][2].n);
                            VirtualItem shownItem = VirtualItem.Creator((int)item[0][j][1].n, (int)item[0][j][0].n, (int)item[0][j][2].n);
                            shownItem.Count = GetItemCount(shownItem);
                            UIUtility.ReceiveReward(vritem);
                            itemsList.Add(shownItem);
                        }
                    }
                    if (item[1] != null && item[1].Count > 0)//equpi
                    {
                        for (int j = 0; j < item[1].Count; j++)
                        {
                            EquipItemNew eqItem = new EquipItemNew((int)item[1][j][1].n, (int)item[1][j][0].n, 1);
                            eqItem.Count = 1;
                            GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(item[1][j][0].n, (int)item[1][j][1].n);
                            itemsList.Add((VirtualItem)eqItem);
                        }
                    }
                    if (item[2] != null && item[2].Count > 0)
                    {
                        for (int j = 0; j < item[2].Count; j++)
                        {
                            GemItem gem = new GemItem((int)item[2][j][1].n, 0, (long)item[2][j][0].n);
                            gem.Count = 1;
                            GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem);
                            itemsList.Add((VirtualItem)gem);
                        }
                    }
                    if ((item[0] == null || item[0].Count <= 0) && (item[1] == null || item[1].Count <= 0) && (item[2] == null || item[2].Count <= 0))
                    {
                        JSONObject itemTmp = (JSONObject)items;
                        //status
                        if (itemTmp != null && itemTmp.Count > 0)
                        {
                            for (int j = 0; j < itemTmp.Count; j++)
                            {
                                VirtualItem vritem = VirtualItem.Creator((int)items[j][1].n, (int)items[j][0].n, (int)items[j][2].n);
                                VirtualItem shownItem = VirtualItem.Creator((int)items[j][1].n, (int)items[j][0].n, (int)items[j][2].n);
                                shownItem.Count = GetItemCount(shownItem);
                                UIUtility.ReceiveReward(vritem);
                                itemsList.Add(shownItem);
                            }
                        }
                    }
                }
            }
            for (int j = 0; j < equipItem.Count; j++)
            {
                EquipItemNew eqItem = new EquipItemNew((int)equipItem[j][1].n, (int)equipItem[j][0].n, 1);
                eqItem.Count = 1;
                GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(equipItem[j][0].n, (int)equipItem[j][1].n);
                itemsList.Add((VirtualItem)eqItem);
            }

            for (int j = 0; j < gemItem.Count; j++)
            {
                GemItem gem = new GemItem((int)gemItem[j][1].n, 0, (long)gemItem[j][0].n);
                gem.Count = 1;
                GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem);
                itemsList.Add((VirtualItem)gem);
            }

            // The credit value from the reply replaces the local one, and it is set after all
            // items have been added.
            GameMgr.Instance.LocalPlayerInfo.Credit = (int)jsonItems[3].n;

            if (mGetDay > 0 && mGetDay < 8 && mSevenDayInfos[mGetDay - 1] != null)
            {
                SevenDaysItem dayItem = mSevenDayInfos[mGetDay - 1];

                // The popup is shown only when the index is valid. The items and the credit were
                // applied whether or not it is.
                if (dayItem != null && dayItem.HalfPriceItems.Count > mHalfPriceItemIndex)
                {
                    dayItem.HalfPriceItems[mHalfPriceItemIndex].isBuy = true;         
                    UIManager.Instance.MessagePopupGet(itemsList);
                }
            }
        }
        //消息返回
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.FOURTH_WEEK_ACTIVITY_GET_STATUS_BACK, result));
    }

    /// <summary>
    /// Returns 1 when busy and 0 once the call is sent. The task's quest type, type, ID and
    /// sequence identify it to the server.
    /// </summary>
    public int RequestTaskReward(TaskItem task, RequestCallback cb)
    {
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;

        ProtocolProxy.Request<ProtoEquipQuestFinish>(
            "quest_7day_finish",
            new int[] { task.QuestType, task.Type, task.ID, task.Sequence },
            (response) =>
            {
                mbRequesting = false;
                if (response.Result == 0)
                {
                    RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
                    // Every task with a matching ID on any of the seven days is marked as done and
                    // rewarded, not only the first one found.
                    for (int i = 0; mSevenDayInfos != null && i < mSevenDayInfos.Length; i++)
                    {
                        for (int j = 0; j < mSevenDayInfos[i].TodayTarget.Count; j++)
                        {
                            if (mSevenDayInfos[i].TodayTarget[j].ID == task.ID)
                            {
                                mSevenDayInfos[i].TodayTarget[j].IsGetReward = true;
                                mSevenDayInfos[i].TodayTarget[j].IsDone = true;
                            }
                        }
                    }
                    if (cb != null)
                    {
                        cb();
                    }
                }
                else
                {
                    // On failure the server error is shown, the callback is not called and no
                    // event is dispatched.
                    UIManager.Instance.DealServerErrorMessage(response.Result);
                }
            },
            true);

        return 0;
    }

    /// <summary>
    /// Refreshes all task states, half-price purchase flags and daily welfare flags from one list
    /// reply. Returns 1 when busy and 0 once the call is sent.
    /// </summary>
    public int RequestQuestStatus(RequestCallback cb)
    {
        if (mbRequesting)
        {
            return 1;
        }

        mbRequesting = true;

        ProtocolProxy.Request<ProtoEquipQuestTaskList>(
            "quest_task_7day_list",
            new int[] { 6 },
            (response) =>
            {
                mbRequesting = false;
                if (response.Result == 0)
                {
                    GameMgr.Instance.LocalPlayerInfo.IsChangeFourthWeekTaskState = false;
                    if (mSevenDayInfos != null)
                    {
                        // Each reported task is looked up on all seven days, and tasks with no
                        // local match are ignored.
                        for (int i = 0; i < response.task_infos.Length; i++)
                        {
                            for (int j = 1; j <= 7; j++)
                            {
                                TaskItem taskItem = mSevenDayInfos[j - 1].TodayTarget.Find((TaskItem a) => { return a.ID == response.task_infos[i].task_id; });

                                if (taskItem != null)
                                {
                                    // complete_flag 1 means done and task_status 2 means the
                                    // reward was taken. Any other value sets the flag to false.
                                    taskItem.IsDone = response.task_infos[i].complete_flag == 1;
                                    taskItem.IsGetReward = response.task_infos[i].task_status == 2;
                                    taskItem.Data = response.task_infos[i].task_condition;
                                }
                            }
                        }
                        // Sorting happens after all task flags are updated, because CompareTask
                        // orders tasks by those flags.
                        ResortTask();

                        //七日半价处理
                        //某天的是否领取
                        for (int i = 0; i < response.buy_status.Length; i++)
                        {
                            //二进制
                            string sevenStatus = Convert.ToString(response.buy_status[i], 2);
                            // buy_status[i] belongs to day i+1. For example, 5 becomes "101".
                            char[] bits = sevenStatus.ToCharArray();

                            //对应的七天标签
                            SevenDaysItem dayItem = mSevenDayInfos[i];
                            // Only min(bit count, item count) items are updated. Items beyond the
                            // highest set bit keep their earlier isBuy value, because leading
                            // zeros are not in the string.
                            int index = bits.Length >= dayItem.HalfPriceItems.Count ? dayItem.HalfPriceItems.Count : bits.Length;
                            //对应某天半价item的标签
                            for (int j = 0; j < index; j++)
                            {
                                // Bit j, counted from the least significant end, maps to
                                // HalfPriceItems[j]. With "101", items 0 and 2 are marked bought
                                // and item 1 is not.
                                dayItem.HalfPriceItems[j].isBuy = (bits[bits.Length - 1 - j] == '1') ? true : false;
                            }
                        }

                        //这个返回状态按位表示七天的领取情况
                        int welfareStatus = response.reward_status;
                        // Day index i is tested against weight 2^(i+1), from 128 for day 7 down to
                        // 2 for day 1, and the lowest bit is never read.
                        int weight = 0x80;
                        for (int i = 6; i >= 0; i--)
                        {
                            //对应的七天标签
                            SevenDaysItem dayItem = mSevenDayInfos[i];

                            // Subtracting each matched weight works like a bit test for values
                            // below 256. For example, 6 leaves day 7 to day 3 false, then 6 >= 4
                            // marks day 2 and leaves 2, and 2 >= 2 marks day 1.
                            if (welfareStatus >= weight)
                            {
                                dayItem.IsGetWelfare = true;
                                welfareStatus -= weight;
                            }
                            else
                            {
                                dayItem.IsGetWelfare = false;
                            }

                            weight /= 2;
                        }
                    }
                    if (cb != null)
                    {
                        cb();
                    }
                }
                else
                {
                    // Only a failure dispatches an event here. Success is reported solely through
                    // the callback.
                    EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.FOURTH_WEEK_ACTIVITY_GET_QUEST_DETAIL_BACK, response.Result));
                }
            },
            true);

        return 0;
    }

    /// <summary>
    /// 整理任务
    /// </summary>
    private void ResortTask()
    {
        // Guard for use after Dispose.
        if (mSevenDayInfos == null)
        {
            return;
        }
        for (int i = 0; i < mSevenDayInfos.Length; i++)
        {
            mSevenDayInfos[i].TodayTarget.Sort(CompareTask);
        }
    }

    /// <summary>
    /// Orders tasks so that done-but-unclaimed tasks come first, then undone tasks that
    /// TaskIDs.CanTrack accepts, then other unclaimed tasks, then claimed ones, with ascending ID
    /// within each group.
    /// </summary>
    private int CompareTask(TaskItem a, TaskItem b)
    {
        bool hasDoneRewardNotGet1 = a.IsDone && !a.IsGetReward;
        bool hasDoneRewardNotGet2 = b.IsDone && !b.IsGetReward;


        if (hasDoneRewardNotGet1 && !hasDoneRewardNotGet2)
        {
            return -1;
        }

        if (!hasDoneRewardNotGet1 && hasDoneRewardNotGet2)
        {
            return 1;
        }

        // Second tier, reached only when both tasks fall on the same side of the first test. The
        // variables are reused for the new condition.
        hasDoneRewardNotGet1 = !a.IsDone && TaskIDs.CanTrack(a.Type);
        hasDoneRewardNotGet2 = !b.IsDone && TaskIDs.CanTrack(b.Type);

        if (hasDoneRewardNotGet1 && !hasDoneRewardNotGet2)
        {
            return -1;
        }

        if (!hasDoneRewardNotGet1 && hasDoneRewardNotGet2)
        {
            return 1;
        }


        // Third tier. At this point, an unclaimed task is one that is not done and cannot be
        // tracked, and it is placed before claimed tasks.
        hasDoneRewardNotGet1 = !a.IsGetReward;
        hasDoneRewardNotGet2 = !b.IsGetReward;

        if (hasDoneRewardNotGet1 && !hasDoneRewardNotGet2)
        {
            return -1;
        }

        if (!hasDoneRewardNotGet1 && hasDoneRewardNotGet2)
        {
            return 1;
        }


        // The ID tie-break gives a fixed order, so List.Sort cannot place equal-ranked tasks
        // differently between calls unless two tasks share an ID.
        if (a.ID < b.ID)
        {
            return -1;
        }
        if (a.ID > b.ID)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// 仅仅用来显示，具体数值创建的时候，服务器已经帮我们加了，如果再加一遍会翻倍
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private int GetItemCount(VirtualItem item)
    {
        // Turns the total in the reply into the amount gained by subtracting current holdings. For
        // example, a gold entry of 1500 with 1000 gold held shows as 500.
        switch (item.ID)
        {
            case (int)EItemID.GOLD:
                item.Count = item.Count - GameMgr.Instance.LocalPlayerInfo.Gold;
                break;

            case (int)ResourceTypeEnum.CREDIT:
                item.Count = item.Count - GameMgr.Instance.LocalPlayerInfo.Credit;
                break;

            case (int)EItemID.STAMINA:
                item.Count = item.Count - GameMgr.Instance.LocalPlayerInfo.CurrentStamina;
                break;
            default:
                // Any other ID is compared against its quantity in the inventory.
                item.Count = item.Count - GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(item.ID);
                break;
        }

        // The item's own Count is overwritten as well as returned, so this must be used only on
        // the display copy.
        return item.Count;
    }

    /// <summary>
    /// Applies a pushed task update. It does the same task refresh and re-sort as
    /// RequestQuestStatus but leaves the purchase and welfare flags untouched and does not use the
    /// busy flag.
    /// </summary>
    public void OnUpdateData(JSONObject response)
    {
        if (mSevenDayInfos != null)
        {
            ProtoTaskInfo[] task_infos = null;
            // A reply with keys is parsed as a dictionary and one without keys as an array. Both
            // produce the same ProtoTaskInfo list.
            if (response.keys != null && response.keys.Count > 0)
            {
                task_infos = ProtoTaskInfo.ParseDic(response);
            }
            else
            {
                task_infos = ProtoTaskInfo.ParseArray(response);
            }
            for (int i = 0; i < task_infos.Length; i++)
            {
                for (int j = 1; j <= 7; j++)
                {
                    TaskItem taskItem = mSevenDayInfos[j - 1].TodayTarget.Find((TaskItem a) => { return a.ID == task_infos[i].task_id; });

                    if (taskItem != null)
                    {
                        taskItem.IsDone = task_infos[i].complete_flag == 1;
                        taskItem.IsGetReward = task_infos[i].task_status == 2;
                        taskItem.Data = task_infos[i].task_condition;
                    }
                }
            }
            // The tasks are re-sorted so that the new done and claimed flags take effect in their
            // order.
            ResortTask();
        }

        // This is dispatched even when the day array is null, so listeners hear of every update.
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventEnum.FOURTH_WEEK_ACTIVITY_TASK_CHANGED, null));
    }
}
