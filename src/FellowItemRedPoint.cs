/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW.
/// </summary>
public class FellowItemRedPoint : BaseRedPoint
{
    public FellowItemRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new FellowItemRedPoint(ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
