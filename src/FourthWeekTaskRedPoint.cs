/*
 * Counts a fourth-week day's tasks that are done but whose reward has not yet been taken. The host
 * ID is the day number; it is checked against OpenDay and the 1 to 7 range, and it maps to
 * SevenDayInfos at index day minus one.
 */
using System.Collections.Generic;

public class FourthWeekTaskRedPoint : BaseRedPoint
{
    public FourthWeekTaskRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FourthWeekTaskRedPoint redpoint = new FourthWeekTaskRedPoint(ERedPointIDs.ERD_FOURTH_WEEK_TASK);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
            
        };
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
        int openDay = GameMgr.Instance.LocalPlayerInfo.FourthWeekActivityData.OpenDay;
        if (mRedHostID > openDay)
        {
            return;
        }

        if (mRedHostID <= 0 || mRedHostID > 7)
        {
            return;
        }
        SevenDaysItem item = GameMgr.Instance.LocalPlayerInfo.FourthWeekActivityData.SevenDayInfos[mRedHostID - 1];
        if (item == null)
        {
            return;
        }
        List<TaskItem> tasks = item.TodayTarget;
        // A missing entry, a null list and an empty list all end with zero.
        if (tasks == null || tasks.Count == 0)
        {
            return;
        }
        for (int i = 0; i < tasks.Count; i++)
        {
            // Each such task adds one, so two finished, unclaimed tasks give two; claimed tasks
            // add nothing.
            if (tasks[i].IsDone && !tasks[i].IsGetReward)
            {
                ++mResStateRef;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
