/// <summary>
/// The red point RedPointMgr registers under ERedPointIDs.ERD_EQUIP_ITEM_LIST.
/// </summary>
public class EquipItemListRedPoint : BaseRedPoint
{
    public EquipItemListRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        return new EquipItemListRedPoint(ERedPointIDs.ERD_EQUIP_ITEM_LIST);
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
    }
}
