/// <summary>
/// The embedded activity button's red point: the sum of its tabs'.
/// </summary>
public class EmbedActivityRedPoint : BaseRedPoint
{
    public EmbedActivityRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EmbedActivityRedPoint logic = new EmbedActivityRedPoint(ERedPointIDs.ERD_EMBED_ACTIVITY_TOP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // The type tab point is the only child; the check below asks for it without a host id.
        mChildID = new int[] { ERedPointIDs.ERD_EMBED_ACTIVITY_TYPE_TAB };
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
        // Reset on every check, so the count ends at 0 or 1: it is 1 when the tab point is lit,
        // however many tabs are behind it.
        mResStateRef = 0;
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EMBED_ACTIVITY_TYPE_TAB))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
