/// <summary>
/// One worn equipment's strengthen red point (host: its EquipID): lit when gold and materials allow the next level.
/// </summary>
public class EquipStrengthRedPoint : BaseRedPoint
{
    /// <summary>
    /// Creator builds this red point under the strengthen id with no children; each check resets
    /// the count, looks up the host equipment, and adds one only for an equipped item whose
    /// CanStrength holds.
    /// </summary>
    public EquipStrengthRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EquipStrengthRedPoint logic = new EquipStrengthRedPoint(ERedPointIDs.ERD_EQUIP_STRENGTH);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        // A leaf: no child red points feed into this one.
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
        // The long host id takes precedence; the int host id is used only when the long one is
        // zero.
        EquipItemNew equip = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(mLongRedHostID != 0 ? mLongRedHostID : mRedHostID);
        // An unknown equipment id leaves the count at zero, so the point stays off.
        if (equip == null)
        {
            return;
        }
        if (equip.IsEquipped && equip.CanStrength())
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
