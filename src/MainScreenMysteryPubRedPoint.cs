/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.EID_MAINSCREEN_MYSTERYPUB.
/// </summary>
public class MainScreenMysteryPubRedPoint : BaseRedPoint
{
    public MainScreenMysteryPubRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MainScreenMysteryPubRedPoint(ERedPointIDs.EID_MAINSCREEN_MYSTERYPUB);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
