/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EQUIP_TOP; it lights when one of its children does.
/// </summary>
public class EquipRedPoint : BaseRedPoint
{
    public EquipRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EquipRedPoint(ERedPointIDs.ERD_EQUIP_TOP);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[6] { ERedPointIDs.ERD_EQUIP_ITEM_LIST, ERedPointIDs.ERD_EQUIP_STRENGTH, ERedPointIDs.ERD_EQUIP_UPGRADE, ERedPointIDs.ERD_EQUIP_REFINE, ERedPointIDs.ERD_EQUIP_BREAKTHROUGH, ERedPointIDs.ERD_EQUIP_ENCHANT };
    }
}
