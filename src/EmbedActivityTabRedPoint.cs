/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EMBED_ACTIVITY_TYPE_TAB.
/// </summary>
public class EmbedActivityTabRedPoint : BaseRedPoint
{
    public EmbedActivityTabRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EmbedActivityTabRedPoint(ERedPointIDs.ERD_EMBED_ACTIVITY_TYPE_TAB);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
