/// <summary>
/// One fellow's growth red point in the fellow list (host: the fellow id): the sum of its level, quality, star, skill and potential red points.
/// </summary>
public class FellowItemRedPoint : BaseRedPoint
{
    public FellowItemRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        // Builds the point under ERD_FELLOW_ITEM_LIST_GREW, the same id that
        // FellowItemInTeamRedPoint lists as its first child, so this point's count feeds that one.
        FellowItemRedPoint logic = new FellowItemRedPoint(ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Lists the five child ids that CheckRedPointStatus counts below, in the same order.
        mChildID = new int[] { ERedPointIDs.ERD_FELLOW_LEVEL_UP, ERedPointIDs.ERD_FELLOW_QUALITY_UP, ERedPointIDs.ERD_FELLOW_START_UP, ERedPointIDs.ERD_FELLOW_SKILL_UP, ERedPointIDs.ERD_FELLOW_POTENTIAL_UP };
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
        // Reset first so each check recounts from zero; the sum runs from 0 to 5, e.g. level-up
        // and skill-up red with the other three clear gives 2.
        mResStateRef = 0;
        // Every child is queried with this point's own mRedHostID, so all five answers refer to
        // the same host.
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_LEVEL_UP, mRedHostID))
        {
            mResStateRef++;
        }
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_QUALITY_UP, mRedHostID))
        {
            mResStateRef++;
        }
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_START_UP, mRedHostID))
        {
            mResStateRef++;
        }
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_SKILL_UP, mRedHostID))
        {
            mResStateRef++;
        }
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_POTENTIAL_UP, mRedHostID))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
