/// <summary>
/// One worn equipment's breakthrough red point (host: its EquipID): lit while a breakthrough level is left and the consumed equipment is chosen.
/// </summary>
public class EquipBreakthroughRedPoint : BaseRedPoint
{
    public EquipBreakthroughRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EquipBreakthroughRedPoint logic = new EquipBreakthroughRedPoint(ERedPointIDs.ERD_EQUIP_BREAKTHROUGH);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // No children: the state rests only on the one equipment named by the host id.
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
        mResStateRef = 0;
        // The long host id wins when set, since EquipID is a long; a zero long id falls back to
        // mRedHostID.
        EquipItemNew equip = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(mLongRedHostID != 0 ? mLongRedHostID : mRedHostID);
        // An unknown equipment leaves the count at 0.
        if (equip == null)
        {
            return;
        }
        // All four conditions must hold: the item is worn, it is below the cap (level 2 of max 3
        // passes, 3 of 3 fails), and at least one equipment is chosen to consume.
        if (equip.IsEquipped && equip.BreakthroughLevel < equip.BreakthroughMax && equip.EquipForConsume != null && equip.EquipForConsume.Count > 0)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
