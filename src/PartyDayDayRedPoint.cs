/// <summary>
/// One party day's red point (host: the day, 1-based): lit when its welfare, a task or a half-price offer waits.
/// </summary>
public class PartyDayDayRedPoint : BaseRedPoint
{
    public PartyDayDayRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        PartyDayDayRedPoint logic = new PartyDayDayRedPoint(ERedPointIDs.ERD_PARTY_DAY_DAY);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.ERD_PARTY_DAY_TASK, ERedPointIDs.ERD_PARTY_DAY_WELFARE, ERedPointIDs.ERD_PARTY_DAY_HALF_PRICE };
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
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_PARTY_DAY_WELFARE, mRedHostID)
            || RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_PARTY_DAY_TASK, mRedHostID)
            || RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_PARTY_DAY_HALF_PRICE, mRedHostID))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
