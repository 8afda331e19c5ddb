/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EQUIP_BREAKTHROUGH.
/// </summary>
public class EquipBreakthroughRedPoint : BaseRedPoint
{
    public EquipBreakthroughRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EquipBreakthroughRedPoint(ERedPointIDs.ERD_EQUIP_BREAKTHROUGH);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
