/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_PARTY_DAY_DAY; it lights when one of its children does.
/// </summary>
public class PartyDayDayRedPoint : BaseRedPoint
{
    public PartyDayDayRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new PartyDayDayRedPoint(ERedPointIDs.ERD_PARTY_DAY_DAY);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[3] { ERedPointIDs.ERD_PARTY_DAY_TASK, ERedPointIDs.ERD_PARTY_DAY_WELFARE, ERedPointIDs.ERD_PARTY_DAY_HALF_PRICE };
    }
}
