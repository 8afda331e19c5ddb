/*
 * Holds one equipment's state and derives its numbers. The constructor fills attribute tables from
 * the EquipTable row through ConfigEquip. After that, the level, refine count and breakthrough
 * level set by callers drive GetCurAttrVal, which the 23 named properties, EquipFight and the
 * display methods all read. Costs come from the level-up consumption row of the equipment's
 * quality, read as [type, id, count] triples; the caps come from the breakthrough table and the
 * player's refine limits. Breakthrough, enchant and reset requests share one flag that allows a
 * single outstanding call, and each turns the server's reply into an event.
 */
using System.Collections.Generic;

/// <summary>
/// An equipment item of the player (EquipDataNew keeps them; EquipItemNewWrap lists its members).
/// Its base and hidden attributes come from its EquipTable row; the attribute ids are those of
/// EquipAttributeDate (1..23).
/// </summary>
public class EquipItemNew : VirtualItem
{
    /// <summary>
    /// Slot count; SwitchEquipPos accepts only slots 1 to this value.
    /// </summary>
    public const int EQUIP_POS_COUNT = 6;

    /// <summary>
    /// Server instance id; the EquipID setter and the three-argument constructor keep InstanceId
    /// equal to it.
    /// </summary>
    private long mEquipID;
    /// <summary>
    /// Strengthen level; GetCurAttrVal adds level growth for each level above the first, and the
    /// strengthen costs read the entry one above it.
    /// </summary>
    private int mEquipLevel;
    /// <summary>
    /// Slot position, set from the row's Pos by ConfigEquip unless the worn-item constructor
    /// overrides it; AttackType returns it too.
    /// </summary>
    private int mEquipSeq;
    private int mEquipQuality;
    private int mGroupID;
    /// <summary>
    /// Id of the fellow wearing it; 0 means not worn, which IsEquipped, Activated and WearActor all
    /// test.
    /// </summary>
    private int mWearFellow;
    private int mExclusiveFellowID;
    /// <summary>
    /// Refine count; it scales base and hidden growth in GetCurAttrVal and sets which consumption
    /// entry the refine costs read.
    /// </summary>
    private int mEquipRefineCount;
    private int mBreakthroughLevel;
    private int mIntensifyIndex;
    private bool mLockState;
    private bool mIsNew;
    private string mImageName = string.Empty;
    private string mPrefix = string.Empty;
    private int mCrystalUpperLimit;
    /// <summary>
    /// Copied from the row's quality like mEquipQuality, but only this copy picks the breakthrough
    /// table row.
    /// </summary>
    private int mQualityForBreakthough;
    /// <summary>
    /// Attribute ids that have base rows, in table order; GetCurAttrVal adds base growth only for
    /// ids listed here.
    /// </summary>
    private List<int> mAttrHave = new List<int>();
    private List<int> mHideAttrHave = new List<int>();
    /// <summary>
    /// Base values, from the second column of each base row.
    /// </summary>
    private EquipAttributeDate mBaseAttr = new EquipAttributeDate();
    private EquipAttributeDate mBreakthoughBaseAttr = new EquipAttributeDate();
    private EquipAttributeDate mBreakthoughDeltaAttr = new EquipAttributeDate();
    /// <summary>
    /// Set while a Request call is out and cleared only when its callback runs.
    /// </summary>
    private bool mRequesting;

    /// <summary>
    /// Hidden attribute id to the refine count it opens at.
    /// </summary>
    public Dictionary<int, int> OpenHideLevel { get; set; }
    public Dictionary<int, int> ExclusiveAddScale { get; set; }
    public Dictionary<int, float> ExclusiveAddValue { get; set; }
    /// <summary>
    /// Per-level growth of base attributes, from the fourth column; GetCurAttrVal multiplies it by
    /// the levels above the first.
    /// </summary>
    public EquipAttributeDate StrengthAdd { get; set; }
    /// <summary>
    /// Per-refine growth of base attributes, from the third column of each base row.
    /// </summary>
    public EquipAttributeDate IntensifyBaseAdd { get; set; }
    public EquipAttributeDate IntensifyHideAdd { get; set; }
    /// <summary>
    /// Hidden attribute values at their opening refine count; IntensifyHideAdd is added for each
    /// refine after it.
    /// </summary>
    public EquipAttributeDate IntensifyHideBase { get; set; }
    public EnchantData EnchantData { get; set; }
    /// <summary>
    /// Ids of equipment chosen to consume for a breakthrough; the breakthrough red point lights
    /// only while it holds one or more.
    /// </summary>
    public List<long> EquipForConsume { get; set; }

    public EquipItemNew(int id, int level)
        : base(id)
    {
        mItemType = (int)EItemType.EQUIP;
        // An equipment is always a single item of the EQUIP type.
        mCount = (SInt)1;
        OpenHideLevel = new Dictionary<int, int>();
        ExclusiveAddScale = new Dictionary<int, int>();
        ExclusiveAddValue = new Dictionary<int, float>();
        StrengthAdd = new EquipAttributeDate();
        IntensifyBaseAdd = new EquipAttributeDate();
        IntensifyHideAdd = new EquipAttributeDate();
        IntensifyHideBase = new EquipAttributeDate();
        EquipForConsume = new List<long>();
        // ConfigEquip runs after every collection exists because it fills them; the level is set
        // last, and ConfigEquip never reads it.
        EnchantData = new EnchantData(id);
        ConfigEquip(id);
        mEquipLevel = level;
    }

    public EquipItemNew(int id, long equipID, int level)
        : this(id, level)
    {
        // Sets both ids, as the EquipID setter does, so lookups by either agree.
        mEquipID = equipID;
        InstanceId = equipID;
    }

    public EquipItemNew(int fellowID, int id, int level, int seq)
        : this(id, level)
    {
        // The seq passed in replaces the table's Pos set by ConfigEquip; no EquipID is set, so it
        // stays 0.
        mWearFellow = fellowID;
        mEquipSeq = seq;
    }

    private void ConfigEquip(int id)
    {
        EquipTable table = DataTableMgr.Instance.GetEquipTable(id);
        // An unknown id leaves every derived field at its default: no attributes, quality 0, and
        // an empty image name and prefix.
        if (table == null)
        {
            return;
        }
        mEquipSeq = table.Pos;
        mEquipQuality = table.Quality;
        mQualityForBreakthough = table.Quality;
        mGroupID = table.EquipGroupId;
        mExclusiveFellowID = table.ExclusiveId;
        mImageName = table.BigImage;
        mPrefix = table.PreName;
        mCrystalUpperLimit = table.CrystalLevel;
        // A base row is [attribute id, base, add a refine, add a level above the first]; a hidden
        // row is [attribute id, base, add a refine above its opening, refine count it opens at];
        // an exclusive row is [attribute id, scale in ten-thousandths, value]. Missing entries are 0.
        for (int i = 0; table.BaseAttr != null && i < table.BaseAttr.Count; i++)
        {
            List<int> row = table.BaseAttr[i];
            int attr = Column(row, 0);
            mAttrHave.Add(attr);
            mBaseAttr.SetAttr(attr, Column(row, 1));
            IntensifyBaseAdd.SetAttr(attr, Column(row, 2));
            StrengthAdd.SetAttr(attr, Column(row, 3));
        }
        // A repeated attribute id in these rows overwrites the earlier opening count in
        // OpenHideLevel, while mHideAttrHave lists it twice.
        for (int i = 0; table.HiddenAttr != null && i < table.HiddenAttr.Count; i++)
        {
            List<int> row = table.HiddenAttr[i];
            int attr = Column(row, 0);
            mHideAttrHave.Add(attr);
            IntensifyHideBase.SetAttr(attr, Column(row, 1));
            IntensifyHideAdd.SetAttr(attr, Column(row, 2));
            OpenHideLevel[attr] = Column(row, 3);
        }
        for (int i = 0; table.ExclusiveAttr != null && i < table.ExclusiveAttr.Count; i++)
        {
            List<int> row = table.ExclusiveAttr[i];
            // Both dictionaries are keyed by the row's first column; a repeated id keeps the last
            // row.
            ExclusiveAddScale[Column(row, 0)] = Column(row, 1);
            ExclusiveAddValue[Column(row, 0)] = Column(row, 2);
        }
        // Breakthrough rows are [attribute id, value]; GetCurAttrVal adds the base from
        // breakthrough level 1 and the delta for each level above it.
        ReadAttrs(table.BaseBreakAttributes, mBreakthoughBaseAttr);
        ReadAttrs(table.DeltaBreakAttributes, mBreakthoughDeltaAttr);
    }

    private static int Column(List<int> row, int index)
    {
        // Null rows and indexes past the end read as 0, so short table rows never throw; callers
        // pass only non-negative indexes.
        return row != null && index < row.Count ? row[index] : 0;
    }

    private static void ReadAttrs(List<List<int>> rows, EquipAttributeDate values)
    {
        // Null rows add nothing.
        for (int i = 0; rows != null && i < rows.Count; i++)
        {
            values.SetAttr(Column(rows[i], 0), Column(rows[i], 1));
        }
    }

    #region attributes
    /// <summary>
    /// Ids 1 to 23 in EquipAttributeDate's order; each read recomputes GetCurAttrVal, and nothing
    /// is cached.
    /// </summary>
    public float Power { get { return GetCurAttrVal(1); } }
    public float Agility { get { return GetCurAttrVal(2); } }
    public float Intelligence { get { return GetCurAttrVal(3); } }
    public float Life { get { return GetCurAttrVal(4); } }
    public float Attack { get { return GetCurAttrVal(5); } }
    public float MagicAttack { get { return GetCurAttrVal(6); } }
    public float Defense { get { return GetCurAttrVal(7); } }
    public float MagicDefense { get { return GetCurAttrVal(8); } }
    public float ArmorPenetration { get { return GetCurAttrVal(9); } }
    public float Crit { get { return GetCurAttrVal(10); } }
    public float MagicCrit { get { return GetCurAttrVal(11); } }
    public float CritResistance { get { return GetCurAttrVal(12); } }
    public float Dodge { get { return GetCurAttrVal(13); } }
    public float Accuracy { get { return GetCurAttrVal(14); } }
    public float Lifesteal { get { return GetCurAttrVal(15); } }
    public float Heal { get { return GetCurAttrVal(16); } }
    public float Counter { get { return GetCurAttrVal(17); } }
    public float ManaRegeneration { get { return GetCurAttrVal(18); } }
    public float RageRegeneration { get { return GetCurAttrVal(19); } }
    public float SkillLvUp { get { return GetCurAttrVal(20); } }
    public float MagicPenetration { get { return GetCurAttrVal(21); } }
    public float Physique { get { return GetCurAttrVal(22); } }
    public float Perception { get { return GetCurAttrVal(23); } }
    #endregion

    /// <summary>
    /// The setter keeps InstanceId equal to the new id.
    /// </summary>
    public long EquipID { get { return mEquipID; } set { mEquipID = value; InstanceId = value; } }
    public int EquipLevel { get { return mEquipLevel; } set { mEquipLevel = value; } }
    public int EquipSeq { get { return mEquipSeq; } set { mEquipSeq = value; } }
    public int EquipRefineCount { get { return mEquipRefineCount; } set { mEquipRefineCount = value; } }
    public int ExclusiveFellowID { get { return mExclusiveFellowID; } set { mExclusiveFellowID = value; } }
    public int BreakthroughLevel { get { return mBreakthroughLevel; } set { mBreakthroughLevel = value; } }
    public bool LockState { get { return mLockState; } set { mLockState = value; } }
    public bool IsNew { get { return mIsNew; } set { mIsNew = value; } }
    public int GroupID { get { return mGroupID; } set { mGroupID = value; } }
    public int WearFellow { get { return mWearFellow; } }
    public bool IsEquipped { get { return mWearFellow != 0; } }
    public int EquipQuality { get { return mEquipQuality; } }
    public int QualityForBreakthough { get { return mQualityForBreakthough; } }
    public string ImageName { get { return mImageName; } }
    public string Prefix { get { return mPrefix; } }
    public int CrystalUpperLimit { get { return mCrystalUpperLimit; } }
    /// <summary>
    /// Returns the slot seq, not a separate attack value.
    /// </summary>
    public int AttackType { get { return mEquipSeq; } }
    public List<int> AttrHave { get { return mAttrHave; } }
    public List<int> HideAttrHave { get { return mHideAttrHave; } }
    public int AttrCount { get { return mAttrHave.Count; } }
    public int HideAttrCount { get { return mHideAttrHave.Count; } }
    public EquipAttributeDate BreakthoughBaseAttr { get { return mBreakthoughBaseAttr; } }
    public EquipAttributeDate BreakthoughDeltaAttr { get { return mBreakthoughDeltaAttr; } }
    public int IntensifyIndex { get { return mIntensifyIndex; } }

    /// <summary>The exclusive fellow wears it: its exclusive attributes are active.</summary>
    public bool Activated { get { return mExclusiveFellowID != 0 && mExclusiveFellowID == mWearFellow; } }

    public string FullName
    {
        // A prefix "A" with Name "B" gives "AB"; a null or empty prefix gives Name alone.
        get { return string.IsNullOrEmpty(mPrefix) ? Name : mPrefix + Name; }
    }

    public PlayerActor WearActor
    {
        get
        {
            // Null when not worn or when no local player exists; otherwise whatever the fellow
            // inventory returns for that id.
            if (mWearFellow == 0 || GameMgr.Instance == null || GameMgr.Instance.LocalPlayerInfo == null)
            {
                return null;
            }
            return GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mWearFellow);
        }
    }

    /// <summary>
    /// One cap for every equipment, whatever its quality.
    /// </summary>
    public int StrengthMax { get { return EquipDataNew.LevelMax; } }
    /// <summary>
    /// The level the player needs is the VirtualItem's UseLevel.
    /// </summary>
    public int EquipLVNeed { get { return UseLevel; } }

    public int IntensifyMax
    {
        get
        {
            EquipLevelupConsumptionTable table = DataTableMgr.Instance.GetEquipLevelupConsumptionTable(mEquipQuality);
            // The cap is the number of level keys in the quality's level-up consumption row; a
            // missing row gives 0.
            return (table != null && table.data != null) ? table.data.Count : 0;
        }
    }

    public int CanRefineCount
    {
        get
        {
            // With no local player, no refines are allowed.
            if (GameMgr.Instance == null || GameMgr.Instance.LocalPlayerInfo == null)
            {
                return 0;
            }
            // equip_enchant_open is keyed by required level (RefineNeedLevel, sorted, beside CanRefineCount): the highest one reached.
            List<int> counts = GameMgr.Instance.LocalPlayerInfo.Equip.CanRefineCount;
            List<int> levels = GameMgr.Instance.LocalPlayerInfo.Equip.RefineNeedLevel;
            // With levels [10, 20, 40] and counts [1, 3, 5], level 25 finds index 1 and gets 3;
            // below 10 the index is -1 and the result is 0.
            int index = levels == null ? -1 : levels.FindLastIndex(level => level <= mEquipLevel);
            return (counts != null && index >= 0 && index < counts.Count) ? counts[index] : 0;
        }
    }

    public int BreakthroughMax
    {
        get
        {
            // Uses the breakthrough quality copy, not mEquipQuality; the cap is the number of
            // stage keys.
            EquipBreakThrouhtTable table = DataTableMgr.Instance.GetEquipBreakThrouhtTable(mQualityForBreakthough);
            return (table != null && table.data != null) ? table.data.Count : 0;
        }
    }

    /// <summary>The materials the next strengthen level costs, from the level-up consumption row.</summary>
    public List<VirtualItem> StrengthMaterials
    {
        get { return CostOfLevel(mEquipLevel + 1, true); }
    }

    public List<VirtualItem> RefineMaterials
    {
        // Reads the next refine count's entry in the same level-up consumption row, taking its
        // MoneyCost list and turning it into items the same way.
        get { return CostOfLevel(mEquipRefineCount + 1, false); }
    }

    private List<VirtualItem> CostOfLevel(int level, bool material)
    {
        List<VirtualItem> list = new List<VirtualItem>();
        EquipLevelupConsumptionTable table = DataTableMgr.Instance.GetEquipLevelupConsumptionTable(mEquipQuality);
        EquipLevelupConsumptionTable.stEquipECParam param;
        // A missing table, row or level gives an empty list, never null.
        if (table == null || table.data == null || !table.data.TryGetValue(level, out param))
        {
            return list;
        }
        // For [1, 501, 3, 1, 502, 8], i = 1 reads item 501 with count 3 and i = 4 reads item 502
        // with count 8; a trailing partial triple fails i + 1 < Count and is skipped.
        List<int> cost = material ? param.MaterialCost : param.MoneyCost;
        // The cost list is [type, item id, count], as EquipDataNew.GetResetMaterials reads it.
        for (int i = 1; cost != null && i + 1 < cost.Count; i += 3)
        {
            VirtualItem item = VirtualItem.Creator(cost[i]);
            // When Creator gives null for an id, that entry is left out.
            if (item != null)
            {
                item.Count = cost[i + 1];
                list.Add(item);
            }
        }
        return list;
    }

    private int MoneyOfLevel(int level)
    {
        EquipLevelupConsumptionTable table = DataTableMgr.Instance.GetEquipLevelupConsumptionTable(mEquipQuality);
        EquipLevelupConsumptionTable.stEquipECParam param;
        // Missing data gives 0 rather than an error, so sums over levels past the table simply
        // stop growing.
        if (table == null || table.data == null || !table.data.TryGetValue(level, out param) || param.MoneyCost == null)
        {
            return 0;
        }
        int money = 0;
        // Adds only the count column: [1, 1, 500, 1, 2, 30] gives 530, whatever the item ids.
        for (int i = 2; i < param.MoneyCost.Count; i += 3)
        {
            money += param.MoneyCost[i];
        }
        return money;
    }

    public int EquipFight
    {
        get
        {
            // Sums all 23 current values, rates at their raw size, and truncates toward zero:
            // 120.7 gives 120.
            float fight = 0;
            for (int id = 1; id <= 23; id++)
            {
                fight += GetCurAttrVal(id);
            }
            return (int)fight;
        }
    }

    public void SetWearFellow(int fellowID)
    {
        // 0 takes it off; IsEquipped, Activated and WearActor follow at once, and nothing else
        // changes.
        mWearFellow = fellowID;
    }

    private static bool IsRate(int id)
    {
        // These are Crit through Accuracy, Heal and Counter by the ids above; GetTotalAttr shows
        // them times 100 with "%".
        return (id >= 10 && id <= 14) || id == 16 || id == 17;
    }

    /// <summary>
    /// A base attribute: base + refine add x refine count + level add x (level - 1); a hidden one,
    /// once the refine count reaches its opening: base + refine add x refines since; plus the
    /// breakthrough's base and its delta for each breakthrough level above the first.
    /// </summary>
    public float GetCurAttrVal(int id)
    {
        // Base 10, refine add 2 and level add 3, at level 5 and refine 4, give 10 + 8 + 12 = 30. A
        // hidden attribute opening at refine 3 with base 5 and add 1 adds 5 + 1 = 6. Breakthrough
        // base 7 and delta 2 at breakthrough level 3 add 7 + 4 = 11.
        float value = 0;
        if (mAttrHave.Contains(id))
        {
            // Levels 0 and 1 both add no level growth because of the Max.
            value += mBaseAttr.GetAttrVal(id) + IntensifyBaseAdd.GetAttrVal(id) * mEquipRefineCount
                + StrengthAdd.GetAttrVal(id) * System.Math.Max(0, mEquipLevel - 1);
        }
        int open;
        // Before its opening refine count a hidden attribute adds nothing; exactly at it, only its
        // base.
        if (mHideAttrHave.Contains(id) && OpenHideLevel.TryGetValue(id, out open) && mEquipRefineCount >= open)
        {
            value += IntensifyHideBase.GetAttrVal(id) + IntensifyHideAdd.GetAttrVal(id) * (mEquipRefineCount - open);
        }
        // Breakthrough level 0 adds nothing; level 1 adds only the base.
        if (mBreakthroughLevel > 0)
        {
            value += mBreakthoughBaseAttr.GetAttrVal(id) + mBreakthoughDeltaAttr.GetAttrVal(id) * (mBreakthroughLevel - 1);
        }
        return value;
    }

    /// <summary>
    /// Same value as GetCurAttrVal, under the name callers use.
    /// </summary>
    public float GetAttr(int id)
    {
        return GetCurAttrVal(id);
    }

    /// <summary>The base value of the attribute, as the pages show it (rates in percent, fill "%").</summary>
    public void GetAttr(int id, out float value, out string des, out string fill)
    {
        // Any id not in the base list falls to the hidden base, also when the equipment has
        // neither.
        if (mAttrHave.Contains(id))
        {
            mBaseAttr.GetAttr(id, out value, out des, out fill);
        }
        else
        {
            IntensifyHideBase.GetAttr(id, out value, out des, out fill);
        }
    }

    /// <summary>GetCurAttrVal as the pages show it (rates in percent, fill "%").</summary>
    public void GetTotalAttr(int id, out float value, out string des, out string fill)
    {
        // The name comes from EquipAttributeDate; the value is the full current one, not the base
        // as in GetAttr.
        des = EquipAttributeDate.GetAttrName(id);
        value = GetCurAttrVal(id);
        fill = string.Empty;
        // A raw 0.125 shows as 12.5 with "%".
        if (IsRate(id))
        {
            value = value * 100;
            fill = "%";
        }
    }

    public void GetAttrDes(int id, out string des)
    {
        des = EquipAttributeDate.GetAttrName(id);
    }

    /// <summary>0: can level up, 1: at its top level, 2: not enough gold, 3: not enough material.</summary>
    public int CanEquipLevelUp()
    {
        // Checks run cap, then gold, then materials, so the code names only the first failure; a
        // missing player reads as 2.
        if (mEquipLevel >= StrengthMax)
        {
            return 1;
        }
        if (GameMgr.Instance == null || GameMgr.Instance.LocalPlayerInfo == null)
        {
            return 2;
        }
        LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;
        // Gold is compared with the summed money counts of the next level's entry alone.
        if (local.Gold < MoneyOfLevel(mEquipLevel + 1))
        {
            return 2;
        }
        List<VirtualItem> materials = StrengthMaterials;
        for (int i = 0; i < materials.Count; i++)
        {
            // Each entry is checked against the full owned count on its own, so one id listed
            // twice is not summed.
            if (local.GetItemCount(materials[i].ID) < materials[i].Count)
            {
                return 3;
            }
        }
        return 0;
    }

    public bool CanStrength()
    {
        // True only when CanEquipLevelUp returns 0.
        return CanEquipLevelUp() == 0;
    }

    public bool CanRefine()
    {
        // Refines are allowed while the count is below the cap the current level reaches.
        return mEquipRefineCount < CanRefineCount;
    }

    public void SetIntensifyIndex()
    {
        // Snapshots the refine count; later refines leave IntensifyIndex unchanged until this is
        // called again.
        mIntensifyIndex = mEquipRefineCount;
    }

    public void LevelUpTo(int level)
    {
        // No cap check is made here; CanEquipLevelUp is where the cap is tested.
        mEquipLevel = level;
    }

    public bool GetIsGroup()
    {
        // Group id 0 means no group, before any lookup.
        return mGroupID != 0 && DataTableMgr.Instance.GetEquipGroupTable(mGroupID) != null;
    }

    public int GetRefineFiveMoney()
    {
        int money = 0;
        // Money of the next five refine steps; steps past the table add 0, so near the end it
        // covers only what remains.
        for (int i = 1; i <= 5; i++)
        {
            money += MoneyOfLevel(mEquipRefineCount + i);
        }
        return money;
    }

    public int GetStrengthAutoMoney()
    {
        int money = 0;
        // Runs from the next level to StrengthMax inclusive; at the cap the loop never runs and
        // gives 0.
        for (int level = mEquipLevel + 1; level <= StrengthMax; level++)
        {
            money += MoneyOfLevel(level);
        }
        return money;
    }

    /// <summary>The combine row whose target is this equipment; 0 when none.</summary>
    public int GetCombineID()
    {
        // Reads the "equip_combine_new" rows by name; no rows gives 0.
        Dictionary<int, TableBase> rows = DataTableMgr.Instance.GetTableByName("equip_combine_new");
        if (rows == null)
        {
            return 0;
        }
        // Scans every row and returns the first match in dictionary enumeration order.
        foreach (KeyValuePair<int, TableBase> item in rows)
        {
            EquipCombineNewTable row = item.Value as EquipCombineNewTable;
            if (row != null && row.CombineTargetID == ID)
            {
                return item.Key;
            }
        }
        return 0;
    }

    /// <summary>Maps the server's slot order (1..6) to the client's slot; an unknown slot gives 0.</summary>
    public static void SwitchEquipPos(int pos, out int x)
    {
        // Identity for 1 to 6: pos 3 gives 3, while 0 or 7 gives 0.
        x = (pos >= 1 && pos <= EQUIP_POS_COUNT) ? pos : 0;
    }

    public int RequestEquipBreakthough()
    {
        // The fixed event id is passed as it stands.
        return Request("equip_breakthrough", 583);
    }

    public int RequestEquipEnchant()
    {
        return Request("equip_enchant", GameEventIDs.EID_EQUIP_ENCHANT_SUCCESS);
    }

    public int RequestEquipReset()
    {
        return Request("equip_reset", GameEventIDs.EID_EQUIP_RESET);
    }

    /// <summary>1 while a request is out; else sends it and dispatches the server's code as event eventId.</summary>
    private int Request(string func, int eventId)
    {
        // Returns 1 at once while an earlier call is out, and 0 once a call is sent.
        if (mRequesting)
        {
            return 1;
        }
        mRequesting = true;
        // The equipment id is the only argument; the reply's first element, cast from its number
        // to int, becomes the event's value.
        GameMgr.Instance.rpc.DesCall(func, new object[1] { mEquipID }, delegate(JSONObject response)
        {
            // The flag clears before dispatch, so handlers of the event can send the next request.
            mRequesting = false;
            EventMgr.Instance.DispatchEvent(new CoreEvent(eventId, (int)response[0].n));
        });
        return 0;
    }

    public override void Dispose()
    {
        // After this, AttrCount and HideAttrCount read 0 and GetCurAttrVal adds only breakthrough
        // values.
        mAttrHave.Clear();
        mHideAttrHave.Clear();
        base.Dispose();
    }
}
