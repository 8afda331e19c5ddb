/// <summary>
/// Counts how many opened days of the fourth-week activity have their ERD_FOURTH_WEEK_DAY point
/// lit, asking RedPointMgr about days 1 through OpenDay. With OpenDay 3 and days 1 and 3 lit, the
/// count is two. An OpenDay of zero or less skips the loop and leaves zero.
/// </summary>
public class FourthWeekRedPoint : BaseRedPoint
{
    public FourthWeekRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FourthWeekRedPoint redpoint = new FourthWeekRedPoint(ERedPointIDs.ERD_FOURTH_WEEK);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
            ERedPointIDs.ERD_FOURTH_WEEK_DAY,
            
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

        for (int day = 1; day <= openDay; day++)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FOURTH_WEEK_DAY, day))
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
