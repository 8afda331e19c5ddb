/// <summary>
/// A team member's red point (host: the fellow id): its growth red point plus its equipment red point.
/// </summary>
public class FellowItemInTeamRedPoint : BaseRedPoint
{
    public FellowItemInTeamRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        // Always builds the point under ERD_FELLOW_ITEM_IN_TEAM; the host is set elsewhere through
        // mRedHostID.
        FellowItemInTeamRedPoint logic = new FellowItemInTeamRedPoint(ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Lists the same two child ids that CheckRedPointStatus counts below.
        mChildID = new int[] { ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW, ERedPointIDs.ERD_TEAM_FELLOW };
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
        // Reset before counting so a repeated check does not add to the last total; the result is
        // 0, 1 or 2, e.g. growth red and equipment clear gives 1.
        mResStateRef = 0;
        // Both children are asked about this point's own host id.
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW, mRedHostID))
        {
            mResStateRef++;
        }
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_TEAM_FELLOW, mRedHostID))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
