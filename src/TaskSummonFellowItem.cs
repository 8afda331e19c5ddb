/*
 * Tracks a task that counts created fellows against a target. Initialize subscribes UpdateData to
 * the fellow-creation event, then checks progress at once or completes the task if it is already
 * done. Each event with a positive count adds one to mData, which is then replaced by the fellow
 * inventory's size if the two disagree. The task completes when mData reaches mTarget, and
 * completing it removes the listener, so progress stops changing after that.
 */
using System.Collections.Generic;

public sealed class TaskSummonFellowItem : TaskItem, ITask, ISeriesTask, ITaskTrack
{
    private TaskSummonFellowItem(int ID, int data) : base(ID, data)
    {}

    public static TaskItem Creator(int ID, int data)
    {
        // Initialize runs before the task is returned, so the listener is registered as soon as
        // the task exists.
        TaskSummonFellowItem task = new TaskSummonFellowItem(ID, data);
        task.Initialize();
        return task;
    }

    public override void Initialize()
    {
        EventMgr.Instance.AddEventListener(EventEnum.CREATE_FELLOW_SUCCESS, UpdateData);
        // A task that is already done subscribes and then unsubscribes right away in CompleteTask.
        if (!IsDone)
        {
            CheckCondition();
        }
        else
        {
            CompleteTask();
        }
    }

    public override void UpdateData(CoreEvent evt)
    {
        // Events whose count is zero or negative leave progress unchanged.
        int count = (int)evt.Data;
        if (count > 0)
        {
            mData = mData + 1;
            List<PlayerActor> collection = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
            if (collection != null)
            {
                // The inventory count overrides the progress count: progress 3 becomes 4, but if 5
                // fellows are held, progress becomes 5 and a warning is logged.
                if (mData != collection.Count)
                {
                    mData = collection.Count;
                    Log.w("不一致的任务数据！");
                }
            }

            CheckCondition();
        }
    }

    public override void CheckCondition()
    {
        if (mData >= mTarget)
        {
            IsDone = true;
            CompleteTask();
        }
        else
        {
            IsDone = false;
        }
    }

    public override void CompleteTask()
    {
        if (IsDone)
        {
            EventMgr.Instance.RemoveEventListener(EventEnum.CREATE_FELLOW_SUCCESS, UpdateData);
        }
    }

    public void GetSeriesNextTask()
    {}

    public override void Track()
    {

    }

    public override string GetStatus()
    {
        // Shows progress over target, for example "(4/10)".
        return "(" + mData + "/" + mTarget + ")";
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
