/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EQUIP_ENCHANT.
/// </summary>
public class EquipEnchantRedPoint : BaseRedPoint
{
    public EquipEnchantRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EquipEnchantRedPoint(ERedPointIDs.ERD_EQUIP_ENCHANT);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
