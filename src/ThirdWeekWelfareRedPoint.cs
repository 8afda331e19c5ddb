/// <summary>
/// Red point for one day's welfare reward in the third-week activity, with mRedHostID as the day
/// number from 1 to 7. CheckRedPointStatus sets mResStateRef to 1 when that day is open and its
/// SevenDaysItem reports the welfare not yet taken; it has no children.
/// </summary>
public class ThirdWeekWelfareRedPoint : BaseRedPoint
{
    public ThirdWeekWelfareRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        ThirdWeekWelfareRedPoint redPoint = new ThirdWeekWelfareRedPoint(ERedPointIDs.ERD_THIRD_WEEK_WELFARE);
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
        // A day past OpenDay is not checked, e.g. host 4 on open day 2 stays 0.
        if (mRedHostID > curDay)
        {
            return;
        }

        if (mRedHostID > 0 && mRedHostID < 8)
        {
            // The day number minus one gives the SevenDayInfos index.
            SevenDaysItem item = GameMgr.Instance.LocalPlayerInfo.ThirdWeekActivityData.SevenDayInfos[mRedHostID-1];
            if (item != null)
            {
                if (!item.IsGetWelfare)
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
