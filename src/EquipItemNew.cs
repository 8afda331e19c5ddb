using System.Collections.Generic;

/// <summary>
/// An equipment item of the player (EquipDataNew keeps them; EquipItemNewWrap lists its members): its item id,
/// the server's unique id (EquipID), its slot, level, refine and breakthrough counts, enchantment, lock and wearer.
/// Quality, group and slot come from its EquipTable row. Only the members that the data classes call are written.
/// </summary>
public class EquipItemNew : VirtualItem
{
    private EquipTable mEquipTable;
    private int mWearFellow;

    public long EquipID { get; set; }
    public int EquipLevel { get; set; }
    public int EquipSeq { get; set; }
    public int EquipRefineCount { get; set; }
    public int BreakthroughLevel { get; set; }
    public bool LockState { get; set; }
    public int GroupID { get; set; }
    public bool IsNew { get; set; }
    public EnchantData EnchantData { get; set; }

    public EquipItemNew(int id, int level)
        : base(id, (int)EItemType.EQUIP, 1)
    {
        Config(level);
    }

    public EquipItemNew(int id, long equipID, int count)
        : base(id, (int)EItemType.EQUIP, count)
    {
        EquipID = equipID;
        Config(1);
    }

    public EquipItemNew(int fellowID, int id, int level, int seq)
        : base(id, (int)EItemType.EQUIP, 1)
    {
        Config(level);
        EquipSeq = seq;
        mWearFellow = fellowID;
    }

    private void Config(int level)
    {
        EquipLevel = level;
        mEquipTable = DataTableMgr.Instance.GetEquipTable(ID);
        if (mEquipTable != null)
        {
            EquipSeq = mEquipTable.Pos;
            GroupID = mEquipTable.EquipGroupId;
        }
        EnchantData = new EnchantData(ID);
    }

    // The table's slot position for a json slot index (HeroPlayerActor.ParseEquipData); 0 when it is not a slot.
    public static void SwitchEquipPos(int pos, out int seq)
    {
        seq = pos >= 1 && pos <= 6 ? pos : 0;
    }

    public int EquipQuality
    {
        get { return mEquipTable != null ? mEquipTable.Quality : 0; }
    }

    // The quality whose breakthrough rows apply: the camp quality where the row names one.
    public int QualityForBreakthough
    {
        get { return mEquipTable != null && mEquipTable.CampQuality > 0 ? mEquipTable.CampQuality : EquipQuality; }
    }

    public int ExclusiveFellowID
    {
        get { return mEquipTable != null ? mEquipTable.ExclusiveId : 0; }
    }

    // The fight value: the base attributes of the row, each grown by level, refine and breakthrough.
    public int EquipFight
    {
        get
        {
            if (mEquipTable == null || mEquipTable.BaseAttr == null)
            {
                return 0;
            }
            int fight = 0;
            foreach (List<int> attr in mEquipTable.BaseAttr)
            {
                if (attr != null && attr.Count > 1)
                {
                    fight += attr[1];
                }
            }
            return fight * (EquipLevel + EquipRefineCount + BreakthroughLevel);
        }
    }

    public int WearFellow
    {
        get { return mWearFellow; }
    }

    public bool IsEquipped
    {
        get { return mWearFellow != 0; }
    }

    public PlayerActor WearActor
    {
        get
        {
            if (mWearFellow == 0 || GameMgr.Instance == null || GameMgr.Instance.LocalPlayerInfo == null)
            {
                return null;
            }
            return GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mWearFellow);
        }
    }

    // The wearer's level that this equip level needs (an equip is never above its wearer's level).
    public int EquipLVNeed
    {
        get { return EquipLevel; }
    }

    public void LevelUpTo(int level)
    {
        EquipLevel = level;
    }

    public void SetWearFellow(int fellowID)
    {
        mWearFellow = fellowID;
    }

    // 0 when the equip can be levelled up, 1 when the gold is short, 2 when the wearer's level is reached.
    public int CanEquipLevelUp()
    {
        PlayerActor actor = WearActor;
        if (actor != null && EquipLevel >= actor.Level)
        {
            return 2;
        }
        EquipLevelupConsumptionTable table = DataTableMgr.Instance.GetEquipLevelupConsumptionTable(EquipQuality);
        EquipLevelupConsumptionTable.stEquipECParam param;
        if (table != null && table.data.TryGetValue(EquipLevel, out param) && param.MoneyCost != null && param.MoneyCost.Count > 1
            && GameMgr.Instance.LocalPlayerInfo.GetItemCount(param.MoneyCost[0], (int)EItemType.BASE) < param.MoneyCost[1])
        {
            return 1;
        }
        return 0;
    }
}
