/// <summary>
/// One worn equipment's upgrade red point (host: its EquipID): lit when it is at its top strengthen level and its group offers a next piece.
/// </summary>
public class EquipUpgradeRedPoint : BaseRedPoint
{
    public EquipUpgradeRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EquipUpgradeRedPoint logic = new EquipUpgradeRedPoint(ERedPointIDs.ERD_EQUIP_UPGRADE);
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
        mResStateRef = 0;
        EquipItemNew equip = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(mLongRedHostID != 0 ? mLongRedHostID : mRedHostID);
        if (equip == null)
        {
            return;
        }
        if (equip.IsEquipped && equip.EquipLevel >= equip.StrengthMax && equip.GetIsGroup())
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
