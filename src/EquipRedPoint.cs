/// <summary>
/// The equipment button's red point: the sum of the equipment list's.
/// </summary>
public class EquipRedPoint : BaseRedPoint
{
    /// <summary>
    /// Creator builds this red point under the top equipment id, Initialize names the item list as
    /// its one child, and each check derives the count from RedPointMgr's answer for that list.
    /// </summary>
    public EquipRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EquipRedPoint logic = new EquipRedPoint(ERedPointIDs.ERD_EQUIP_TOP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { ERedPointIDs.ERD_EQUIP_ITEM_LIST };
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
        // Reset first so that repeated checks yield 0 or 1 and never build up a larger count.
        mResStateRef = 0;
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_ITEM_LIST))
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
