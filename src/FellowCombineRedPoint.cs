/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_FELLOW_ITEM_LIST_COMBINE.
/// </summary>
public class FellowCombineRedPoint : BaseRedPoint
{
    public FellowCombineRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new FellowCombineRedPoint(ERedPointIDs.ERD_FELLOW_ITEM_LIST_COMBINE);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
