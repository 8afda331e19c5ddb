/// <summary>
/// One embedded activity tab's red point (host: the activity type): the count RedPointMgr holds for it.
/// </summary>
public class EmbedActivityTabRedPoint : BaseRedPoint
{
    public EmbedActivityTabRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EmbedActivityTabRedPoint logic = new EmbedActivityTabRedPoint(ERedPointIDs.ERD_EMBED_ACTIVITY_TYPE_TAB);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] {  };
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

    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
