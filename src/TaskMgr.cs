using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the player's tasks by quest type, the task score and its score boxes, and talks to the
/// server about them. Task classes are made by the creator registered for their task type
/// (TaskRegister), else as a plain TaskItem.
/// </summary>
public class TaskMgr
{
    public delegate TaskItem TaskCreator(int ID, int data);

    /// <summary>
    /// How TaskSort orders a list: STATUS puts rewardable tasks first, open ones next and rewarded
    /// ones last; SEQUENCE keeps the table order.
    /// </summary>
    public enum ETaskSort
    {
        SEQUENCE = 0,
        STATUS = 1,
    }

    private static TaskMgr m_Instance;

    public static TaskMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new TaskMgr();
            }
            return m_Instance;
        }
    }

    public bool mbSpecifiedIDIfCompleted;

    private Dictionary<int, TaskCreator> m_Creators = new Dictionary<int, TaskCreator>();
    private Dictionary<int, List<TaskItem>> m_Tasks = new Dictionary<int, List<TaskItem>>();
    private CoreEventDispatcher m_Dispatcher = new CoreEventDispatcher();
    private Transform m_Page;

    public bool IsRequesting { get; set; }
    public bool IsTaskListGot { get; set; }
    public bool NeedRefresh { get; set; }
    public int TaskScore { get; set; }
    public Dictionary<int, BoxData> TaskBoxDic { get; private set; }
    public int[] TaskBoxScoreList { get; private set; }
    public List<string> DailyTaskTipsList { get; set; }

    public TaskMgr()
    {
        TaskBoxDic = new Dictionary<int, BoxData>();
        TaskBoxScoreList = new int[0];
        DailyTaskTipsList = new List<string>();
    }

    public void Initialize()
    {
        TaskRegister.RegisterAll();
    }

    public void Dispose()
    {
        foreach (List<TaskItem> list in m_Tasks.Values)
        {
            foreach (TaskItem task in list)
            {
                task.Dispose();
            }
        }
        m_Tasks.Clear();
        m_Creators.Clear();
        TaskBoxDic.Clear();
        TaskBoxScoreList = new int[0];
        DailyTaskTipsList.Clear();
        TaskScore = 0;
        IsRequesting = false;
        IsTaskListGot = false;
        m_Page = null;
    }

    public void RegisterTask(int type, TaskCreator creator)
    {
        m_Creators[type] = creator;
    }

    public TaskItem GenerateNewTask(int ID)
    {
        return GenerateNewTask(ID, 0);
    }

    public TaskItem GenerateNewTask(int ID, int data)
    {
        TaskInfoTable table = DataTableMgr.Instance.GetTaskInfoTable(ID);
        TaskCreator creator;
        if (table != null && m_Creators.TryGetValue(table.TaskType, out creator) && creator != null)
        {
            return creator(ID, data);
        }
        return TaskItem.Creator(ID, data);
    }

    public void AddTask(TaskItem task)
    {
        if (task == null)
        {
            return;
        }
        List<TaskItem> list;
        if (!m_Tasks.TryGetValue(task.QuestType, out list))
        {
            list = new List<TaskItem>();
            m_Tasks.Add(task.QuestType, list);
        }
        // A task id stands once in its quest type; a new copy replaces the old one.
        int index = list.FindIndex(t => t.ID == task.ID);
        if (index >= 0)
        {
            list[index] = task;
        }
        else
        {
            list.Add(task);
        }
    }

    public void AddTask(int ID, int data)
    {
        AddTask(GenerateNewTask(ID, data));
    }

    public void AddTaskList(TaskItem[] tasks)
    {
        if (tasks == null)
        {
            return;
        }
        foreach (TaskItem task in tasks)
        {
            AddTask(task);
        }
    }

    public void AddTaskList(List<TaskItem> tasks)
    {
        if (tasks != null)
        {
            AddTaskList(tasks.ToArray());
        }
    }

    public void RemoveTask(TaskItem task)
    {
        if (task != null)
        {
            RemoveTask(task.ID, task.QuestType);
        }
    }

    public void RemoveTask(int ID)
    {
        foreach (int questType in new List<int>(m_Tasks.Keys))
        {
            RemoveTask(ID, questType);
        }
    }

    public void RemoveTask(int ID, int questType)
    {
        List<TaskItem> list;
        if (m_Tasks.TryGetValue(questType, out list))
        {
            list.RemoveAll(t => t.ID == ID);
        }
    }

    public bool ContainsID(int ID, int questType)
    {
        return GetTask(ID, questType) != null;
    }

    /// <summary>
    /// Puts the rewards of a task into the player's inventory.
    /// </summary>
    public void ReceiveRewards(List<VirtualItem> rewards)
    {
        if (rewards == null)
        {
            return;
        }
        foreach (VirtualItem item in rewards)
        {
            GameMgr.Instance.LocalPlayerInfo.Inventory.AddItem(item);
        }
    }

    public TaskItem[] GetTaskList(int questType)
    {
        List<TaskItem> list;
        if (m_Tasks.TryGetValue(questType, out list))
        {
            return list.ToArray();
        }
        return null;
    }

    /// <summary>
    /// Every task of one task type, whatever its quest type.
    /// </summary>
    public List<TaskItem> GetTask(int type)
    {
        List<TaskItem> result = new List<TaskItem>();
        foreach (List<TaskItem> list in m_Tasks.Values)
        {
            result.AddRange(list.FindAll(t => t.Type == type));
        }
        return result;
    }

    public TaskItem GetTask(int ID, int questType)
    {
        List<TaskItem> list;
        if (m_Tasks.TryGetValue(questType, out list))
        {
            return list.Find(t => t.ID == ID);
        }
        return null;
    }

    /// <summary>
    /// For each quest type in order (from 0 up to the highest), whether one of its tasks waits
    /// for its reward.
    /// </summary>
    public bool[] GetTaskGuideInfo()
    {
        int max = -1;
        foreach (int questType in m_Tasks.Keys)
        {
            max = Mathf.Max(max, questType);
        }
        bool[] info = new bool[max + 1];
        foreach (KeyValuePair<int, List<TaskItem>> kv in m_Tasks)
        {
            if (kv.Key >= 0)
            {
                info[kv.Key] = kv.Value.Exists(t => t.IsDone && !t.IsGetReward);
            }
        }
        return info;
    }

    public bool GetAllTaskGuide()
    {
        foreach (bool b in GetTaskGuideInfo())
        {
            if (b)
            {
                return true;
            }
        }
        return false;
    }

    public void AddTaskListener(int eventId, CoreEvent.EventCallback callback)
    {
        m_Dispatcher.AddEventListener(eventId, callback);
    }

    public void RemoveTaskListener(int eventId, CoreEvent.EventCallback callback)
    {
        m_Dispatcher.RemoveEventListener(eventId, callback);
    }

    public void DispatchTaskEvent(CoreEvent evt)
    {
        m_Dispatcher.DispatchCoreEvent(evt);
    }

    /// <summary>
    /// Asks the server for the daily task list; 0 when asked, 1 while an answer is awaited.
    /// </summary>
    public int RequestTaskList()
    {
        if (IsRequesting)
        {
            return 1;
        }
        IsRequesting = true;
        GameMgr.Instance.rpc.Call("daily_quest_task_list", null, OnRequestTaskList);
        return 0;
    }

    /// <summary>
    /// The answer: [result, [[id, progress, done, rewarded], ...], score, [[score, box state], ...]].
    /// </summary>
    private void OnRequestTaskList(JSONObject response)
    {
        IsRequesting = false;
        if (response == null || response.Count < 2 || (int)response[0].n != 0)
        {
            Log.e("daily_quest_task_list failed");
            return;
        }
        JSONObject tasks = response[1];
        for (int i = 0; i < tasks.Count; i++)
        {
            JSONObject info = tasks[i];
            TaskItem task = GenerateNewTask((int)info[0].n, (int)info[1].n);
            task.IsDone = info.Count > 2 && info[2].n != 0;
            task.IsGetReward = info.Count > 3 && info[3].n != 0;
            AddTask(task);
        }
        if (response.Count > 2)
        {
            TaskScore = (int)response[2].n;
        }
        if (response.Count > 3)
        {
            SetBoxStates(response[3]);
        }
        IsTaskListGot = true;
        NeedRefresh = true;
    }

    /// <summary>
    /// Claims the reward of a finished task; 0 when asked, -1 when the task has nothing to claim.
    /// </summary>
    public int RequestTaskReward(TaskItem task, int day)
    {
        if (task == null || !task.IsDone || task.IsGetReward)
        {
            return -1;
        }
        ProtocolProxy.Request<ProtoDailyQuestFinish>("daily_quest_finish", new object[] { task.ID, day }, (response) =>
        {
            if (response.Result == 0)
            {
                task.IsGetReward = true;
                TaskScore += task.TaskScore;
                NeedRefresh = true;
                RewardProcess.ProcessReward(RewardFrom.Task, response.items);
            }
            // The seven days page clears its loading spinner and shows the claim or the error.
            EventMgr.Instance.DispatchEvent(new CoreEvent(EGameEvent.EVT_SEVEN_DAY_INFO, response.Result));
        }, true);
        return 0;
    }

    public void SetPage(Transform page)
    {
        m_Page = page;
    }

    /// <summary>
    /// Claims every finished task of a quest type at once; -1 when none waits.
    /// </summary>
    public int RequestGetAllTaskReward(int questType)
    {
        TaskItem[] tasks = GetTaskList(questType);
        if (tasks == null || !System.Array.Exists(tasks, t => t.IsDone && !t.IsGetReward))
        {
            return -1;
        }
        ProtocolProxy.Request<ProtoDailyQuestOnekeyReceive>("daily_quest_onekey_receive", new object[] { questType }, (response) =>
        {
            if (response.Result != 0)
            {
                return;
            }
            foreach (TaskItem task in tasks)
            {
                if (task.IsDone && !task.IsGetReward)
                {
                    task.IsGetReward = true;
                    TaskScore += task.TaskScore;
                }
            }
            NeedRefresh = true;
            RewardProcess.ProcessReward(RewardFrom.TaskAll, response.items);
        }, true);
        return 0;
    }

    public void RequestGetTaskScoreState()
    {
        GameMgr.Instance.rpc.Call("daily_quest_score_state", null, (response) =>
        {
            if (response == null || response.Count < 2 || (int)response[0].n != 0)
            {
                return;
            }
            SetBoxStates(response[1]);
        });
    }

    /// <summary>
    /// Opens the score box of that score; -1 when it can't be opened yet.
    /// </summary>
    public int RequestGetTaskScoreBoxReward(int score)
    {
        BoxData box;
        if (!TaskBoxDic.TryGetValue(score, out box) || box.State != BoxData.BoxCanOpen || TaskScore < score)
        {
            return -1;
        }
        GameMgr.Instance.rpc.Call("daily_quest_score_box_reward", new object[] { score }, (response) =>
        {
            if (response == null || response.Count < 1 || (int)response[0].n != 0)
            {
                return;
            }
            box.State = BoxData.BoxOpening;
            if (response.Count > 1)
            {
                RewardProcess.ProcessJsonReward(response[1]);
            }
        });
        return 0;
    }

    public void RequestIfTaskCompleted(int ID)
    {
        mbSpecifiedIDIfCompleted = false;
        GameMgr.Instance.rpc.Call("daily_quest_if_completed", new object[] { ID }, (response) =>
        {
            mbSpecifiedIDIfCompleted = response != null && response.Count > 1 && (int)response[0].n == 0 && response[1].n != 0;
        });
    }

    /// <summary>
    /// The scene a task points at: the condition value of its table row, a scene id whose first
    /// digit is the scene type.
    /// </summary>
    public string GetSceneInfo(int ID)
    {
        TaskInfoTable table = DataTableMgr.Instance.GetTaskInfoTable(ID);
        if (table == null || table.TaskValue == null || table.TaskValue.Count == 0)
        {
            return string.Empty;
        }
        return table.TaskValue[0].ToString();
    }

    public void TaskSort()
    {
        foreach (List<TaskItem> list in m_Tasks.Values)
        {
            List<TaskItem> sorted = list;
            TaskSort(ref sorted, (int)ETaskSort.STATUS);
        }
    }

    public void TaskSort(int questType)
    {
        List<TaskItem> list;
        if (m_Tasks.TryGetValue(questType, out list))
        {
            TaskSort(ref list, (int)ETaskSort.STATUS);
        }
    }

    public void TaskSort(ref List<TaskItem> tasks, int sortType)
    {
        if (tasks == null)
        {
            return;
        }
        bool byStatus = sortType == (int)ETaskSort.STATUS;
        // List.Sort is not stable, so ties fall back to sequence and then id.
        tasks.Sort((a, b) =>
        {
            if (byStatus)
            {
                int c = StatusOrder(a).CompareTo(StatusOrder(b));
                if (c != 0)
                {
                    return c;
                }
            }
            int s = a.Sequence.CompareTo(b.Sequence);
            return s != 0 ? s : a.ID.CompareTo(b.ID);
        });
    }

    private static int StatusOrder(TaskItem task)
    {
        if (task.IsGetReward)
        {
            return 2;
        }
        return task.IsDone ? 0 : 1;
    }

    /// <summary>
    /// Adds the daily tasks that the player's level has not opened yet, so they show as locked.
    /// </summary>
    public void AddNotActiveTask()
    {
        Dictionary<int, TableBase> tables = DataTableMgr.Instance.GetTableByName("task_info");
        if (tables == null)
        {
            return;
        }
        int level = GameMgr.Instance.LocalPlayerInfo.Level;
        foreach (TableBase row in tables.Values)
        {
            TaskInfoTable table = row as TaskInfoTable;
            if (table != null && table.Level > level && !ContainsID(table.id, table.QuestType))
            {
                AddTask(GenerateNewTask(table.id));
            }
        }
    }

    /// <summary>
    /// Opens the gold draw tasks the player's level has reached.
    /// </summary>
    public void SetGoldTask()
    {
        int level = GameMgr.Instance.LocalPlayerInfo.Level;
        foreach (TaskItem task in GetTask(TaskIDs.TASK_CURRENCY_TIMES))
        {
            task.IsActive = level >= task.Level;
        }
    }

    public void SetDailyTaskTipsList(string name)
    {
        DailyTaskTipsList.Add(name);
    }

    public void RemoveAllDailyTask()
    {
        foreach (int questType in new List<int>(m_Tasks.Keys))
        {
            foreach (TaskItem task in m_Tasks[questType])
            {
                task.Dispose();
            }
        }
        m_Tasks.Clear();
        IsTaskListGot = false;
    }

    private void SetBoxStates(JSONObject boxes)
    {
        List<int> scores = new List<int>();
        for (int i = 0; i < boxes.Count; i++)
        {
            int score = (int)boxes[i][0].n;
            int state = (int)boxes[i][1].n;
            BoxData box;
            if (!TaskBoxDic.TryGetValue(score, out box))
            {
                TaskScoreTable table = DataTableMgr.Instance.GetTaskScoreTable(score);
                // The chest item list holds the item id second, as item rows do: type, id, count.
                int boxId = table != null && table.AddChestItem != null && table.AddChestItem.Count > 1 ? table.AddChestItem[1] : 0;
                box = new BoxData(boxId);
                TaskBoxDic.Add(score, box);
            }
            box.State = state;
            scores.Add(score);
        }
        scores.Sort();
        TaskBoxScoreList = scores.ToArray();
    }
}
