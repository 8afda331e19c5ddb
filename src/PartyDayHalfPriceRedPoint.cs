/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_PARTY_DAY_HALF_PRICE.
/// </summary>
public class PartyDayHalfPriceRedPoint : BaseRedPoint
{
    public PartyDayHalfPriceRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new PartyDayHalfPriceRedPoint(ERedPointIDs.ERD_PARTY_DAY_HALF_PRICE);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
