/// <summary>
/// One party day's task red point (host: the day): one for each finished task whose reward is not taken.
/// </summary>
public class PartyDayTaskRedPoint : BaseRedPoint
{
    public PartyDayTaskRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        PartyDayTaskRedPoint logic = new PartyDayTaskRedPoint(ERedPointIDs.ERD_PARTY_DAY_TASK);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] {  };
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
        PartyDayActivityData data = PartyDayActivityData.Instance;
        // Days not yet reached and days outside the event never light.
        if (!data.CheckOpened() || mRedHostID < 1 || mRedHostID > PartyDayActivityData.max_day_count || mRedHostID > data.CurrentTimeDay)
        {
            return;
        }
        SevenDaysItem item = data.GetDayItem(mRedHostID);
        if (item == null || item.TodayTarget == null)
        {
            return;
        }
        for (int i = 0; i < item.TodayTarget.Count; i++)
        {
            if (item.TodayTarget[i].IsDone && !item.TodayTarget[i].IsGetReward)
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
