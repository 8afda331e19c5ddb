/// <summary>
/// One party day's welfare red point (host: the day): lit while the day's reward is not taken.
/// </summary>
public class PartyDayWelfareRedPoint : BaseRedPoint
{
    public PartyDayWelfareRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        PartyDayWelfareRedPoint logic = new PartyDayWelfareRedPoint(ERedPointIDs.ERD_PARTY_DAY_WELFARE);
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
        if (!data.CheckDayRewardGet(mRedHostID))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
