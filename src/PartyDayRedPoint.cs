/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_PARTY_DAY; it lights when one of its children does.
/// </summary>
public class PartyDayRedPoint : BaseRedPoint
{
    public PartyDayRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new PartyDayRedPoint(ERedPointIDs.ERD_PARTY_DAY);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[1] { ERedPointIDs.ERD_PARTY_DAY_DAY };
    }
}
