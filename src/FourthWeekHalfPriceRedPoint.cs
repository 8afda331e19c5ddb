/// <summary>
/// Lights one day of the fourth-week half-price offer while that day's entry has not bought all
/// half-price goods. The host ID is the day number: it must be at most OpenDay and within 1 to 7,
/// and day 1 reads SevenDayInfos[0]. A missing entry leaves the count at zero, and the count never
/// exceeds one.
/// </summary>
public class FourthWeekHalfPriceRedPoint : BaseRedPoint
{
    public FourthWeekHalfPriceRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FourthWeekHalfPriceRedPoint redpoint = new FourthWeekHalfPriceRedPoint(ERedPointIDs.ERD_FOURTH_WEEK_HALF_PRICE);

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

        if (mRedHostID > 0 && mRedHostID < 8)
        {
            SevenDaysItem item = GameMgr.Instance.LocalPlayerInfo.FourthWeekActivityData.SevenDayInfos[mRedHostID - 1];

            if (item != null)
            {
                if (!item.IsBuyAllHalfPrice)
                {
                    ++mResStateRef;
                    return;
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
