/// <summary>
/// One worn equipment's enchant red point (host: its EquipID): lit when enchanting is open at its refine count and enchants are left.
/// </summary>
public class EquipEnchantRedPoint : BaseRedPoint
{
    public EquipEnchantRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        EquipEnchantRedPoint logic = new EquipEnchantRedPoint(ERedPointIDs.ERD_EQUIP_ENCHANT);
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
        // Rows are keyed by the required level (EquipDataNew.RefineNeedLevel, sorted): the highest one the equipment has reached.
        int needLevel = GameMgr.Instance.LocalPlayerInfo.Equip.RefineNeedLevel.FindLast(level => level <= equip.EquipLevel);
        EquipEnchantOpenTable open = DataTableMgr.Instance.GetEquipEnchantOpenTable(needLevel);
        if (equip.IsEquipped && open != null && equip.EquipRefineCount >= open.EquipEnchantLevel && equip.EnchantData.RestEnchantCount > 0)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
