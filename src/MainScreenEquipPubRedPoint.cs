/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.EID_MAINSCREEN_EQUIPPUB.
/// </summary>
public class MainScreenEquipPubRedPoint : BaseRedPoint
{
    public MainScreenEquipPubRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new MainScreenEquipPubRedPoint(ERedPointIDs.EID_MAINSCREEN_EQUIPPUB);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
