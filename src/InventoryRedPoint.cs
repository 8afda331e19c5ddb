/// <summary>
/// Counts lit inventory tabs by asking RedPointMgr for ERD_INVENTORY_TAB with two host IDs, the GEM
/// item type and the ET_MAX equip type, so the count runs from zero to two. The tab point builds
/// the item list it checks from its host ID.
/// </summary>
public class InventoryRedPoint : BaseRedPoint
{
    public InventoryRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        InventoryRedPoint redpoint = new InventoryRedPoint(ERedPointIDs.ERD_INVENTORY_TOP);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
            ERedPointIDs.ERD_INVENTORY_TAB,
            
        };
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
        
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();
        mResStateRef = 0;
        if (RedPointMgr.Instance.CheckRedPointStatus(
                ERedPointIDs.ERD_INVENTORY_TAB,
                (int)EItemType.GEM))
        {
            ++mResStateRef;
        }
        if (RedPointMgr.Instance.CheckRedPointStatus(
                ERedPointIDs.ERD_INVENTORY_TAB,
                (int)EM_EquipType.ET_MAX))
        {
            ++mResStateRef;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
