/// <summary>
/// The party-day activity's red point: one for each reached day whose own red point is lit.
/// </summary>
public class PartyDayRedPoint : BaseRedPoint
{
    public PartyDayRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        PartyDayRedPoint logic = new PartyDayRedPoint(ERedPointIDs.ERD_PARTY_DAY);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.ERD_PARTY_DAY_DAY };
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
        // While the activity is not open, the count stays 0 and no day is queried.
        if (!data.CheckOpened())
        {
            return;
        }
        // Days start at 1 and stop at the smaller of CurrentTimeDay and max_day_count. With a cap
        // of 7, CurrentTimeDay 5 checks days 1 to 5, CurrentTimeDay 9 checks 1 to 7, and 0 checks
        // none.
        for (int day = 1; day <= data.CurrentTimeDay && day <= PartyDayActivityData.max_day_count; day++)
        {
            // The same child id is queried once per day with the day number as the extra argument,
            // so each lit day adds one.
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_PARTY_DAY_DAY, day))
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
