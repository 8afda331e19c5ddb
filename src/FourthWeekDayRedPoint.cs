/// <summary>
/// Decides one day of the fourth-week activity, with mRedHostID as the day number. Days past
/// OpenDay stay at zero. A pending task-state change lights the day while the
/// UI_PAGE_SEVENDAYTARGET page is not found. Otherwise the welfare, task and half-price child
/// points for the same day are queried through RedPointMgr in that order, and the first lit one
/// ends the check, so the count is at most one.
/// </summary>
public class FourthWeekDayRedPoint : BaseRedPoint
{
    public FourthWeekDayRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FourthWeekDayRedPoint redpoint = new FourthWeekDayRedPoint(ERedPointIDs.ERD_FOURTH_WEEK_DAY);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
            ERedPointIDs.ERD_FOURTH_WEEK_TASK,
            ERedPointIDs.ERD_FOURTH_WEEK_WELFARE,
            ERedPointIDs.ERD_FOURTH_WEEK_HALF_PRICE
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

        // When FindPage returns true this shortcut is skipped and the child checks below run
        // instead.
        if (GameMgr.Instance.LocalPlayerInfo.IsChangeFourthWeekTaskState && !UIManager.Instance.FindPage((int)EM_PageInfo.UI_PAGE_SEVENDAYTARGET))
        {
            mResStateRef = 1;
            return;
        }

        // Only days 1 to 7 query the children; any other host ID ends at zero.
        if (mRedHostID > 0 && mRedHostID < 8)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(
                        ERedPointIDs.ERD_FOURTH_WEEK_WELFARE,
                        mRedHostID))
            {
                ++mResStateRef;
                return;
            }
            else if (RedPointMgr.Instance.CheckRedPointStatus(
                        ERedPointIDs.ERD_FOURTH_WEEK_TASK,
                        mRedHostID))
            {
                ++mResStateRef;
                return;
            }
            else if (RedPointMgr.Instance.CheckRedPointStatus(
                        ERedPointIDs.ERD_FOURTH_WEEK_HALF_PRICE,
                        mRedHostID))
            {
                ++mResStateRef;
                return;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
