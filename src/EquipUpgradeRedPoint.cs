/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EQUIP_UPGRADE.
/// </summary>
public class EquipUpgradeRedPoint : BaseRedPoint
{
    public EquipUpgradeRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EquipUpgradeRedPoint(ERedPointIDs.ERD_EQUIP_UPGRADE);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
