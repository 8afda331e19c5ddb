/// <summary>
/// One party day's half-price red point (host: the day): lit while an offer of the day is not bought.
/// </summary>
public class PartyDayHalfPriceRedPoint : BaseRedPoint
{
    public PartyDayHalfPriceRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        PartyDayHalfPriceRedPoint logic = new PartyDayHalfPriceRedPoint(ERedPointIDs.ERD_PARTY_DAY_HALF_PRICE);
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
        if (!data.CheckAllDayItemBuy(mRedHostID))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
