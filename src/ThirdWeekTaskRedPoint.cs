/*
 * Counts the tasks of one third-week activity day that are done but whose reward is not yet
 * claimed; mRedHostID is the day number. A day that has not opened, lies outside 1 to 7, has no
 * SevenDaysItem or has no tasks leaves mResStateRef at 0.
 */
using System.Collections.Generic;

public class ThirdWeekTaskRedPoint : BaseRedPoint
{
    public ThirdWeekTaskRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        ThirdWeekTaskRedPoint redPoint = new ThirdWeekTaskRedPoint(ERedPointIDs.ERD_THIRD_WEEK_TASK);
        return redPoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        int curDay = GameMgr.Instance.LocalPlayerInfo.ThirdWeekActivityData.OpenDay;
        if (mRedHostID > curDay)
        {
            return;
        }

        if (mRedHostID > 7 || mRedHostID <= 0)
        {
            return;
        }
        
        // Day n maps to SevenDayInfos index n-1.
        SevenDaysItem item = GameMgr.Instance.LocalPlayerInfo.ThirdWeekActivityData.SevenDayInfos[mRedHostID-1];
        if (item == null)
        {
            return;
        }

        List<TaskItem> taskItems = item.TodayTarget;
        if (taskItems == null || taskItems.Count == 0)
        {
            return;
        }

        for (int i=0; i<taskItems.Count; i++)
        {
            // Each finished but unclaimed task adds one, so three such tasks give 3.
            if (taskItems[i].IsDone && !taskItems[i].IsGetReward)
            {
                mResStateRef++;
            }
        }

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
