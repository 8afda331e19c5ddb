/*
 * Holds the client state of a day-by-day quest activity. It sizes the activity from the daily
 * table rows, derives its start and end dates from a server time, and keeps per-day views of tasks
 * and half-price shop items. Replies to the list, finish, day-reward and buy requests, and task
 * updates pushed through OnUpdateData, land in mQuestInfo. SyncTask then copies them onto the
 * per-day TaskItem objects, and ResortTask orders those lists. Initialize must run first, since it
 * builds the per-day arrays that the sync, sort and buy code read. One shared instance is reached
 * through Instance and dropped by Dispose or ReleaseCurrentInstance.
 */
using System.Collections.Generic;
using System;

public class PartyDayActivityData
{

    public delegate void RequestCallback();
    
    public const string date_time_formate = "yyyyMMddHHmmss";


    public const string request_name_equip_quest_task_list = "equip_quest_task_list";
    public const string request_name_update_quest_to_client = "sync_equip_quest_changed";
    public const string request_name_equip_quest_finish = "equip_quest_finish";
    public const string request_name_gs_get_equip_7days_reward = "gs_get_equip_7days_reward";
    public const string request_name_gs_buy_equip_7days_item = "gs_buy_equip_7days_item";

    /// <summary>
    /// Activity key used for every table lookup in this class and sent as the first value of the
    /// finish request.
    /// </summary>
    public const int activity_quest_type = 4;

    /// <summary>
    /// Static, so it is shared by every instance. Initialize overwrites it with the number of
    /// consecutive daily table rows, and each per-day array and loop here is sized from it.
    /// </summary>
    public static int max_day_count = 7;

    static PartyDayActivityData mInstance = null;

    bool mHasInitialized = false;
    /// <summary>
    /// Latest server snapshot of task states, reward bits and buy bits. Pushed updates merge into
    /// it rather than replace it.
    /// </summary>
    ProtoEquipQuestTaskList mQuestInfo = null;
    /// <summary>
    /// Per-day views indexed by day minus one, built by FetchDaysItem.
    /// </summary>
    SevenDaysItem[] mDaysItem = null;
    QuestOpenInfoTable mOpenInfo = null;
    /// <summary>
    /// Blocks a second request while one is in flight. Every reply callback clears it, whether the
    /// result is success or not.
    /// </summary>
    bool mIsRequesting = false;
    /// <summary>
    /// Per-day pools of TaskItem built from the table's quest ids, indexed by day minus one.
    /// SyncTask copies entries from here into each day's TodayTarget.
    /// </summary>
    List<List<TaskItem>> mDayTaskInfos = null;

    private PartyDayActivityData()
    {
        // A null row here makes Initialize return early, which leaves the activity uninitialized
        // and closed.
        mOpenInfo = DataTableMgr.Instance.GetQuestOpenInfoTable(activity_quest_type);
    }

    /// <summary>
    /// Created lazily on first access. It lives until Dispose or ReleaseCurrentInstance clears the
    /// static field.
    /// </summary>
    public static PartyDayActivityData Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new PartyDayActivityData();
            }

            return mInstance;
        }
    }

    public static void ReleaseCurrentInstance()
    {
        mInstance = null;
    }

    /// <summary>
    /// Open only after Initialize has run and while the current day number is within
    /// 1..max_day_count. With 7 days, any time before the start or on day 8 or later reports
    /// closed.
    /// </summary>
    public bool CheckOpened()
    {
        if (!mHasInitialized)
        {
            return false;
        }

        int index = CurrentTimeDay;
        if ( index <= 0|| index > max_day_count)
        {
            return false;
        }

        return true;
    }

    public int QuestOpenId
    {
        get;
        private set;
    }

    public DateTime StartTime
    {
        get;
        private set;
    }

    public DateTime EndTime
    {
        get;
        private set;
    }

    public int CurrentTimeDay
    {
        get
        {
            // StartTime is a midnight, so day numbers change at midnight. For example, 30 hours
            // after the start gives delta.Days 1 and so day 2; any time before the start gives 0.
            TimeSpan delta = TimeSync.LocalDateTime.Subtract(StartTime);
            if (delta.TotalSeconds < 0)
            {
                return 0;
            }

            return delta.Days + 1;
        }
    }

    /// <summary>
    /// t is read as seconds counted from TimeSync.TIME_ZERO. The open date is that moment plus the
    /// table's Days offset, floored to midnight.
    /// </summary>
    public void Initialize(long t)
    {
        if (mOpenInfo == null)
        {
            return;
        }

        // Counts consecutive daily rows from day 1 until the first missing one. Rows for days 1 to
        // 7 stop the loop at 8, giving 7, and a gap in the numbering ends the count there.
        int dayIndex = 1;
        while (DataTableMgr.Instance.GetQuest7DaysItem(activity_quest_type, dayIndex) != null)
        {
            ++dayIndex;
        }
        max_day_count = dayIndex - 1;

        mHasInitialized = true;


        DateTime dt = new DateTime(t * TimeSpan.TicksPerSecond);
        dt = new DateTime(dt.Ticks + TimeSync.TIME_ZERO.Ticks);
        dt = dt.AddDays(mOpenInfo.Days);
        // Subtracting TimeOfDay floors the date to midnight, and CurrentTimeDay counts whole days
        // from this point.
        StartTime = dt.Subtract(dt.TimeOfDay);
        EndTime = StartTime.AddDays(max_day_count);

        // Builds the day arrays once per instance, since FetchDaysItem keeps existing arrays
        // unless forced.
        FetchDaysItem();
    }

    /// <summary>
    /// Disposes the day views and task pools, then clears the static instance. The next Instance
    /// access therefore builds a fresh object that must be initialized again.
    /// </summary>
    public void Dispose()
    {
        if (mDaysItem != null)
        {
            for (int i = 0; i < mDaysItem.Length; ++i)
            {
                if (mDaysItem[i] != null)
                {
                    mDaysItem[i].Dispose();
                    mDaysItem[i] = null;
                }
            }
            mDaysItem = null;
        }

        if (mDayTaskInfos != null)
        {
            for (int i = 0; i < mDayTaskInfos.Count; ++i)
            {
                List<TaskItem> list = mDayTaskInfos[i];
                if (list != null)
                {
                    for (int j = 0; j < list.Count; ++j)
                    {
                        if (list[j] != null)
                        {
                            list[j].Dispose();
                        }
                    }
                    list.Clear();
                }
            }
            mDayTaskInfos.Clear();
            mDayTaskInfos = null;
        }
        mInstance = null;
    }

    /// <summary>
    /// On success the reply replaces the whole snapshot. SyncTask must run before ResortTask
    /// because it rebuilds the lists that get sorted, and SetHalfPriceItems then reads the new buy
    /// bits. On failure the callback is not invoked.
    /// </summary>
    public void RequestQuestStatus(RequestCallback cb)
    {
        if (mIsRequesting)
        {
            return;
        }

        mIsRequesting = true;
        ProtocolProxy.Request<ProtoEquipQuestTaskList>(request_name_equip_quest_task_list, null, (ProtoEquipQuestTaskList response) => {
            mIsRequesting = false;

            if (response.Result == 0)
            {
                GameMgr.Instance.LocalPlayerInfo.IsChangePartyDayTaskState = false;
                mQuestInfo = response;
                SyncTask();
                ResortTask();
                SetHalfPriceItems();

                if (cb != null)
                {
                    cb();
                }
            }
        }, true);
    }

    /// <summary>
    /// Sends the activity type, task type, id and sequence. On success the rewards are granted and
    /// the task is marked done and claimed locally through SetTaskGetReward.
    /// </summary>
    public void RequestEquipQuestFinish(int task_type, int task_id, int task_seq, RequestCallback cb)
    {
        if (mIsRequesting)
        {
            return;
        }

        mIsRequesting = true;
        ProtocolProxy.Request<ProtoEquipQuestFinish>(request_name_equip_quest_finish, new int[] { activity_quest_type, task_type, task_id, task_seq }, (ProtoEquipQuestFinish response) => {
            mIsRequesting = false;

            if (response.Result == 0)
            {
            	RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
                SetTaskGetReward(task_id);
                
                if (cb != null)
                {
                    cb();
                }
            }
        }, true);
    }

    /// <summary>
    /// On success sets the day's bit in reward_status, which CheckDayRewardGet reads, and re-sorts
    /// the day lists.
    /// </summary>
    public void RequestGetDayReward(int day, RequestCallback cb)
    {
        if (mIsRequesting)
        {
            return;
        }

        mIsRequesting = true;
        ProtocolProxy.Request<ProtoSimpleGetItem>(request_name_gs_get_equip_7days_reward, new int[] { day }, (ProtoSimpleGetItem response) => {
            mIsRequesting = false;

            if (response.Result == 0)
            {
                RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
                SetDayRewardFlag(day);
                ResortTask();
                
                if (cb != null)
                {
                    cb();
                }
            }
        }, true);
    }

    /// <summary>
    /// Sends the day and the item index. On success it sets that item's isBuy flag and takes the
    /// credit balance from the reply's money field.
    /// </summary>
    public void RequestBuyDayItem(int day, int index, RequestCallback cb)
    {
        if (mIsRequesting)
        {
            return;
        }
        ProtocolProxy.Request<ProtoGsBuyEquip7DaysItem>(request_name_gs_buy_equip_7days_item, new int[] { day, index }, (ProtoGsBuyEquip7DaysItem response) => {

            if (response.Result == 0)
            {
                RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
                SetDayBuyFlag(day, index);
                GameMgr.Instance.LocalPlayerInfo.Credit = response.money;

                if (cb != null)
                {
                    cb();
                }
            }

        }, false);
    }

    public void SetHalfPriceItems()
    {
        if (mDaysItem != null) 
        {
            for (int i = 0; i < mQuestInfo.buy_status.Length; ++i)
            {
                // buy_status holds one integer per day, and its binary string is read from the
                // right, so bit j marks item j. For 5 the string is 101, so items 0 and 2 are
                // bought and item 1 is not.
                string bitStr = Convert.ToString(mQuestInfo.buy_status[i], 2);
                char[] bits = bitStr.ToCharArray();

                SevenDaysItem sevenItem = mDaysItem[i];
                // len is the smaller of the bit count and the item count. Items past the string's
                // length, whose leading zero bits are absent, keep their current flag.
                int len = bits.Length >= sevenItem.HalfPriceItems.Count ? sevenItem.HalfPriceItems.Count : bits.Length;
                for (int j = 0; j < len; ++j)
                {
                    sevenItem.HalfPriceItems[j].isBuy = (bits[bits.Length - 1 - j] == '1');
                }
            }
        }
    }

    public void OnUpdateData(JSONObject json)
    {
        // Ignored before Initialize.
        if (!mHasInitialized)
            return;

        if (mQuestInfo == null)
        {
            mQuestInfo = new ProtoUpdateQuestToClient();
        }

        ProtoTaskInfo[] origins = null;
        // A json object with keys is parsed as a dictionary; anything else is parsed as an array.
        if (json.keys != null && json.keys.Count > 0)
        {
            origins = ProtoTaskInfo.ParseDic(json);
        }
        else
        {
            origins = ProtoTaskInfo.ParseArray(json);
        }


        // Entries whose task_id already exists overwrite every matching slot in place. The rest
        // are collected and appended, so the array only grows.
        List<ProtoTaskInfo> newInfos = new List<ProtoTaskInfo>();
        for (int i = 0; i < origins.Length; ++i)
        {
            bool isFound = false;
            for (int j = 0; j < mQuestInfo.task_infos.Length; ++j)
            {
                if (mQuestInfo.task_infos[j].task_id == origins[i].task_id)
                {
                    mQuestInfo.task_infos[j] = origins[i];
                    isFound = true;
                }
            }

            if (!isFound)
            {
                newInfos.Add(origins[i]);
            }
        }

        if (newInfos.Count > 0)
        {
            ProtoTaskInfo[] oldInfos = mQuestInfo.task_infos;
            mQuestInfo.task_infos = new ProtoTaskInfo[oldInfos.Length + newInfos.Count];
            oldInfos.CopyTo(mQuestInfo.task_infos, 0);
            for (int i = 0; i < newInfos.Count; ++i)
            {
                mQuestInfo.task_infos[oldInfos.Length + i] = newInfos[i];
            }
        }

        // Re-derives the day lists and their order from the merged snapshot, then notifies
        // listeners that the activity state changed.
        SyncTask();
        ResortTask();

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UpdateActivityState, null));
    }

    public bool CheckDayRewardGet(int day)
    {
        if (mQuestInfo == null)
        {
            mQuestInfo = new ProtoUpdateQuestToClient();
        }

        // Day n is bit n, so bit 0 is never read here. For example, reward_status 6 means days 1
        // and 2 are claimed.
        return (mQuestInfo.reward_status & (1 << day)) > 0;
    }


    /// <summary>
    /// day is 1-based. Returns true when the views are not built or when the day has no half-price
    /// items.
    /// </summary>
    public bool CheckAllDayItemBuy(int day)
    {
        if (mDaysItem != null)
        {
            SevenDaysItem sevenDay = mDaysItem[day - 1];
            for (int i = 0; i < sevenDay.HalfPriceItems.Count; ++i)
            {
                if (sevenDay.HalfPriceItems[i].isBuy == false)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Returns null for a day outside 1..Length, or before the views exist.
    /// </summary>
    public SevenDaysItem GetDayItem(int day)
    {
        if (mDaysItem == null || day < 1 || day > mDaysItem.Length)
        {
            return null;
        }

        return mDaysItem[day - 1];
    }
    
    /// <summary>
    /// Builds the views once; force rebuilds them. Each day gets a SevenDaysItem and its own
    /// TaskItem pool, created from that day's table quest ids with 0 as the second Creator
    /// argument.
    /// </summary>
    void FetchDaysItem(bool force = false)
    {
        if ( mDaysItem != null && force == false)
        {
            return;
        }

        mDaysItem = new SevenDaysItem[max_day_count];
        for (int i = 0; i < mDaysItem.Length; ++i)
        {
            mDaysItem[i] = new SevenDaysItem(i + 1, activity_quest_type);
        }

        mDayTaskInfos = new List<List<TaskItem>>();
        for (int i = 0; i < max_day_count; ++i)
        {
            List<TaskItem> dayTaskInfo = new List<TaskItem>();
            mDayTaskInfos.Add(dayTaskInfo);

            QuestSevenDaysItem table = DataTableMgr.Instance.GetQuest7DaysItem(activity_quest_type, i + 1);
            if (table != null && table.QuestIds != null)
            {
                for (int j = 0; j < table.QuestIds.Count; ++j)
                {
                    dayTaskInfo.Add(TaskItem.Creator(table.QuestIds[j], 0));
                }
            }
        }
    }

    void SetDayRewardFlag(int day)
    {
        // Uses the same bit layout as CheckDayRewardGet; for example, day 3 sets the value 8.
        mQuestInfo.reward_status |= (1 << day);
    }

    void SetDayBuyFlag(int day, int index)
    {
        mDaysItem[day-1].HalfPriceItems[index].isBuy = true;
    }

    /// <summary>
    /// Marks both the snapshot entry (complete_flag 1, task_status 2) and every TaskItem with that
    /// id across all days, so a later SyncTask reads the same state back.
    /// </summary>
    void SetTaskGetReward(int task_id)
    {
        for (int i = 0; i < mQuestInfo.task_infos.Length; ++i)
        {
            if (mQuestInfo.task_infos[i].task_id == task_id)
            {
                mQuestInfo.task_infos[i].complete_flag = 1;
                mQuestInfo.task_infos[i].task_status = 2;
            }
        }

        for (int i = 0; i < mDaysItem.Length; ++i)
        {
            for (int j = 0; j < mDaysItem[i].TodayTarget.Count; ++j)
            {
                if (mDaysItem[i].TodayTarget[j].ID == task_id)
                {
                    mDaysItem[i].TodayTarget[j].IsGetReward = true;
                    mDaysItem[i].TodayTarget[j].IsDone = true;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds each day's TodayTarget from scratch. Only tasks that are in the snapshot and found
    /// in that day's pool are kept, and an id found in several days' pools is added to each of
    /// them.
    /// </summary>
    void SyncTask()
    {
        if (mDaysItem == null)
        {
            return;
        }

        for (int i = 0; i < mDaysItem.Length; ++i)
        {
            mDaysItem[i].TodayTarget.Clear();
        }

        for (int i = 0; i < mQuestInfo.task_infos.Length; ++i)
        {
            for (int day = 1; day <= max_day_count; ++day)
            {
                TaskItem task = FindDayTaskInfo(day, mQuestInfo.task_infos[i].task_id);
                if (task != null)
                {
                    mDaysItem[day - 1].TodayTarget.Add(task);
                    SyncTask(task, mQuestInfo.task_infos[i]);
                }
            }
        }
    }

    /// <summary>
    /// day is 1-based. Returns the first pool entry with the id, or null.
    /// </summary>
    TaskItem FindDayTaskInfo(int day, int task_id)
    {
        if (day <= 0 || day > mDayTaskInfos.Count)
        {
            return null;
        }

        return mDayTaskInfos[day - 1].Find((a) => { return a.ID == task_id; });
    }

    /// <summary>
    /// Searches the days in order and reports the first day whose pool has the id. day is 0 when no
    /// pool has it.
    /// </summary>
    TaskItem FindDayTaskInfo(int task_id, out int day)
    {
        for (int i = 1; i <= max_day_count; ++i)
        {
            TaskItem task = FindDayTaskInfo(i, task_id);
            if (task != null)
            {
                day = i;
                return task;
            }
        }
        day = 0;
        return null;
    }

    /// <summary>
    /// Uses only the first snapshot entry with the task's id. If there is no such entry, the task
    /// is left unchanged.
    /// </summary>
    void SyncTask(TaskItem task)
    {
        for (int i = 0; i < mQuestInfo.task_infos.Length; ++i)
        {
            if (mQuestInfo.task_infos[i].task_id == task.ID)
            {
                SyncTask(task, mQuestInfo.task_infos[i]);
                return;
            }
        }
    }

    void SyncTask(TaskItem task, ProtoTaskInfo taskInfo)
    {
        // complete_flag 1 means done and task_status 2 means the reward is claimed; these are the
        // same values SetTaskGetReward writes.
        task.IsDone = (taskInfo.complete_flag == 1);
        task.IsGetReward = (taskInfo.task_status == 2);
        task.Data = taskInfo.task_condition;
    }

    void ResortTask()
    {
        if (mDaysItem == null)
        {
            return;
        }

        for (int i = 0; i < mDaysItem.Length; ++i)
        {
            mDaysItem[i].TodayTarget.Sort(CompareTask);
        }
    }

    /// <summary>
    /// Orders tasks in four tiers: done but unclaimed first, then not done and trackable, then any
    /// other unclaimed, then claimed, with ties broken by ascending ID. For example, a claimed task
    /// sorts after an untrackable unfinished one, because only the third check separates them.
    /// </summary>
    int CompareTask(TaskItem a, TaskItem b)
    {
        bool aValue = a.IsDone && !a.IsGetReward;
        bool bValue = b.IsDone && !b.IsGetReward;
        if (aValue && !bValue)
        {
            return -1;
        }
        else if (!aValue && bValue)
        {
            return 1;
        }


        aValue = !a.IsDone && TaskIDs.CanTrack(a.Type);
        bValue = !b.IsDone && TaskIDs.CanTrack(b.Type);
        if (aValue && !bValue)
        {
            return -1;
        }
        else if (!aValue && bValue)
        {
            return 1;
        }


        aValue = !a.IsGetReward;
        bValue = !b.IsGetReward;
        if (aValue && !bValue)
        {
            return -1;
        }
        else if (!aValue && bValue)
        {
            return 1;
        }

        if (a.ID < b.ID)
        {
            return -1;
        }
        else if (a.ID > b.ID)
        {
            return 1;
        }

        return 0;
    }
}
