/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_PARTY_DAY_WELFARE.
/// </summary>
public class PartyDayWelfareRedPoint : BaseRedPoint
{
    public PartyDayWelfareRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new PartyDayWelfareRedPoint(ERedPointIDs.ERD_PARTY_DAY_WELFARE);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
