/// <summary>
/// Lights one day of the fourth-week welfare while that day's entry has not had its welfare taken.
/// The host ID is the day number: days past OpenDay or outside 1 to 7 stay at zero, and day 1 reads
/// SevenDayInfos[0]. A null entry also leaves zero, and the count never exceeds one.
/// </summary>
public class FourthWeekWelfareRedPoint : BaseRedPoint
{
    public FourthWeekWelfareRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FourthWeekWelfareRedPoint redpoint = new FourthWeekWelfareRedPoint(ERedPointIDs.ERD_FOURTH_WEEK_WELFARE);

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
                if (!item.IsGetWelfare)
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
