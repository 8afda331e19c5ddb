/// <summary>
/// One worn equipment's refine red point (host: its EquipID): lit while its refine count is below what its level allows.
/// </summary>
public class EquipRefineRedPoint : BaseRedPoint
{
    public EquipRefineRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EquipRefineRedPoint logic = new EquipRefineRedPoint(ERedPointIDs.ERD_EQUIP_REFINE);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] {  };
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
        // Reset first, so a missing or unworn piece leaves the point off instead of keeping the
        // previous count.
        mResStateRef = 0;
        // The long host id wins when it is non-zero; with mLongRedHostID 0 and mRedHostID 12,
        // equipment 12 is looked up.
        EquipItemNew equip = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(mLongRedHostID != 0 ? mLongRedHostID : mRedHostID);
        if (equip == null)
        {
            return;
        }
        // A piece that is not worn never lights the point, even when it could be refined.
        if (equip.IsEquipped && equip.CanRefine())
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
