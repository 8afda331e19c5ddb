/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_MONTH_CARD_TOP.
/// </summary>
public class MonthCardRedPoint : BaseRedPoint
{
    public MonthCardRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MonthCardRedPoint(ERedPointIDs.ERD_MONTH_CARD_TOP);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
