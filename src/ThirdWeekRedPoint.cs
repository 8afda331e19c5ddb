/// <summary>
/// Parent red point for the third-week activity, with ERD_THIRD_WEEK_DAY as its only child.
/// CheckRedPointStatus counts how many opened days report that child as set through RedPointMgr and
/// stores the count in mResStateRef.
/// </summary>
public class ThirdWeekRedPoint : BaseRedPoint
{
    public ThirdWeekRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        ThirdWeekRedPoint redPoint = new ThirdWeekRedPoint(ERedPointIDs.ERD_THIRD_WEEK);
        return redPoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.ERD_THIRD_WEEK_DAY };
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

        // Day numbers run from 1 through OpenDay, so open day 3 queries days 1, 2 and 3, and an
        // OpenDay of 0 or less gives 0.
        for(int i=1; i<curDay+1; ++i)
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_THIRD_WEEK_DAY, i))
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
