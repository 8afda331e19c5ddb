/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EMBED_ACTIVITY_TOP; it lights when one of its children does.
/// </summary>
public class EmbedActivityRedPoint : BaseRedPoint
{
    public EmbedActivityRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EmbedActivityRedPoint(ERedPointIDs.ERD_EMBED_ACTIVITY_TOP);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[1] { ERedPointIDs.ERD_EMBED_ACTIVITY_TYPE_TAB };
    }
}
