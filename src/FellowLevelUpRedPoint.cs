/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_FELLOW_LEVEL_UP.
/// </summary>
public class FellowLevelUpRedPoint : BaseRedPoint
{
    public FellowLevelUpRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new FellowLevelUpRedPoint(ERedPointIDs.ERD_FELLOW_LEVEL_UP);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
