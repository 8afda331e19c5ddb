/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM.
/// </summary>
public class FellowItemInTeamRedPoint : BaseRedPoint
{
    public FellowItemInTeamRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new FellowItemInTeamRedPoint(ERedPointIDs.ERD_FELLOW_ITEM_IN_TEAM);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
