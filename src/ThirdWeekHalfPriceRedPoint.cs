/// <summary>
/// Red point for one day's half-price purchase in the third-week activity, where mRedHostID is the
/// day number from 1 to 7. CheckRedPointStatus sets mResStateRef to 1 when that day has opened and
/// its SevenDaysItem has not bought all half-price goods, and leaves 0 otherwise; it has no child
/// red points.
/// </summary>
public class ThirdWeekHalfPriceRedPoint : BaseRedPoint
{
    public ThirdWeekHalfPriceRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        ThirdWeekHalfPriceRedPoint redPoint = new ThirdWeekHalfPriceRedPoint(ERedPointIDs.ERD_THIRD_WEEK_HALF_PRICE);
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
        // Days later than the current open day stay 0, e.g. host 5 on open day 3.
        if (mRedHostID > curDay)
        {
            return;
        }

        if (mRedHostID > 0 && mRedHostID < 8)
        {        
            // Day n is stored at index n-1.
            SevenDaysItem item = GameMgr.Instance.LocalPlayerInfo.ThirdWeekActivityData.SevenDayInfos[mRedHostID-1];
            if (item != null)
            {
                if (!item.IsBuyAllHalfPrice)
                {
                    mResStateRef++;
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
