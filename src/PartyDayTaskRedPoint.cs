/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_PARTY_DAY_TASK.
/// </summary>
public class PartyDayTaskRedPoint : BaseRedPoint
{
    public PartyDayTaskRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new PartyDayTaskRedPoint(ERedPointIDs.ERD_PARTY_DAY_TASK);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
