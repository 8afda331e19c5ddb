/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EQUIP_STRENGTH.
/// </summary>
public class EquipStrengthRedPoint : BaseRedPoint
{
    public EquipStrengthRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EquipStrengthRedPoint(ERedPointIDs.ERD_EQUIP_STRENGTH);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
