/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.EID_MAINSCREEN_DRAWCARD.
/// </summary>
public class MainScreenDrawCardRedPoint : BaseRedPoint
{
    public MainScreenDrawCardRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MainScreenDrawCardRedPoint(ERedPointIDs.EID_MAINSCREEN_DRAWCARD);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
