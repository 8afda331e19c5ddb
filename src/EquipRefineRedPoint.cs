/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EQUIP_REFINE.
/// </summary>
public class EquipRefineRedPoint : BaseRedPoint
{
    public EquipRefineRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EquipRefineRedPoint(ERedPointIDs.ERD_EQUIP_REFINE);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
