/*
 * Item model filled from the item table. ConfigVirtualItem copies an ItemTable row into the fields
 * and resolves its path entries and change rows. The static Creator overloads pick the concrete
 * subclass from an id range, an item type or a server item record. CreateForRewardShow instead
 * uses ConfigForRewardShow, which skips the path and change lookups. Dispose drops the references
 * once and marks the item disposed; static helpers map equipment slot numbers to labels and ids to
 * item types.
 */
using System;
using UnityEngine;

public struct PathFinding
{
    public string Description;
    public string Path;

    public PathFinding(string d, string p)
    {
        this.Description = d;
        this.Path = p;
    }
}

/// <summary>
/// Constructor arguments come in id, type, count order, which differs from the field order.
/// </summary>
public struct ChangeObject
{
    public int type;
    public int id;
    public int count;

    public ChangeObject(int id, int type, int count)
    {
        this.type = type;
        this.id = id;
        this.count = count;
    }
}

public class VirtualItem
{
    protected int mId;

    /// <summary>
    /// String fields start empty so getters return empty strings for ids without a table row, until
    /// Dispose sets them to null.
    /// </summary>
    protected string mName = string.Empty;

    protected int mItemType;

    protected int mInventoryType;

    protected string mInstruction = string.Empty;

    protected string mDescription = string.Empty;

    protected int mIconId;

    protected string mIconName = string.Empty;

    protected string mResource = string.Empty;

    /// <summary>
    /// Defaults to 1, and the Quality getter also reads any value of 0 or less as 1.
    /// </summary>
    protected int mQuality = 1;

    /// <summary>
    /// Count and MaxCount are stored as SInt and converted with explicit casts in their properties.
    /// </summary>
    protected SInt mCount;

    protected SInt mMaxCount;

    protected int mSellPrice;

    protected bool mUsable;

    protected int mUseValue;

    protected int mUseLevel;

    protected int mEnchantValue;

    protected ChangeObject[] mChangeList;

    protected bool mIsFragment;

    protected PathFinding[] mLocation;

    protected string mDropWays = string.Empty;

    protected string mItemShowTypeName = string.Empty;

    protected int mItemSortVal;

    protected bool mIsPlayerActor;

    private bool mbDisposed;

    public int ID
    {
        get
        {
            return this.mId;
        }
        set
        {
            // Changing the id reloads the fields from the table; if the table has no row for the
            // new id, the id still changes but the other fields keep their old values.
            if (this.mId != value)
            {
                this.mId = value;
                this.ConfigVirtualItem(this.mId);
            }
        }
    }

    public string Name
    {
        get
        {
            return this.mName;
        }
        set
        {
            this.mName = value;
        }
    }

    public int Type
    {
        get
        {
            return this.mItemType;
        }
        set
        {
            this.mItemType = value;
        }
    }

    public int SortVal
    {
        get
        {
            return this.mItemSortVal;
        }
        set
        {
            this.mItemSortVal = value;
        }
    }

    public int InventoryType
    {
        get
        {
            return this.mInventoryType;
        }
    }

    public string Instruction
    {
        get
        {
            return this.mInstruction;
        }
    }

    public string Description
    {
        get
        {
            return this.mDescription;
        }
    }

    public int IconID
    {
        get
        {
            return this.mIconId;
        }
    }

    public string IconName
    {
        get
        {
            return this.mIconName;
        }
    }

    public string Resource
    {
        get
        {
            return this.mResource;
        }
    }

    public int Quality
    {
        get
        {
            if (this.mQuality <= 0)
            {
                return 1;
            }
            return this.mQuality;
        }
        set
        {
            this.mQuality = value;
        }
    }

    public int Count
    {
        get
        {
            return (int)this.mCount;
        }
        set
        {
            this.mCount = (SInt)value;
        }
    }

    public int MaxCount
    {
        get
        {
            return (int)this.mMaxCount;
        }
    }

    public int SellPrice
    {
        get
        {
            return this.mSellPrice;
        }
    }

    public bool IsUsable
    {
        get
        {
            return this.mUsable;
        }
        set
        {
            this.mUsable = value;
        }
    }

    public int UseValue
    {
        get
        {
            return this.mUseValue;
        }
    }

    public int UseLevel
    {
        get
        {
            return this.mUseLevel;
        }
        set
        {
            this.mUseLevel = value;
        }
    }

    public int EnchantValue
    {
        get
        {
            return this.mEnchantValue;
        }
    }

    public ChangeObject[] ChangeList
    {
        get
        {
            return this.mChangeList;
        }
    }

    public bool IsFragment
    {
        get
        {
            return this.mIsFragment;
        }
    }

    public bool IsPlayerActor
    {
        get
        {
            return this.mIsPlayerActor;
        }
    }

    public PathFinding[] Location
    {
        get
        {
            return this.mLocation;
        }
    }

    public bool HasLocation
    {
        get
        {
            return this.mLocation != null && this.mLocation.Length > 0;
        }
    }

    public string DropWays
    {
        get
        {
            return this.mDropWays;
        }
    }

    public string ItemShowTypeName
    {
        get
        {
            return this.mItemShowTypeName;
        }
    }

    public bool IsDisposed
    {
        get
        {
            return this.mbDisposed;
        }
    }

    public long InstanceId { get; protected set; }

    /// <summary>
    /// Leaves every field at its initializer or default; CreateForRewardShow fills in a table row
    /// afterwards.
    /// </summary>
    protected VirtualItem()
    {
        this.mChangeList = null;
        this.mLocation = null;
    }

    protected VirtualItem(int id)
    {
        this.ConfigVirtualItem(id);
    }

    /// <summary>
    /// Type and count are set after the table load, so the caller's type overrides the table's
    /// ItemType.
    /// </summary>
    protected VirtualItem(int id, int type, int count)
    {
        this.ConfigVirtualItem(id);
        this.mItemType = type;
        this.mCount = (SInt)count;
    }

    /// <summary>
    /// Returns an item even when the id has no table row; it then keeps id 0 and empty strings.
    /// </summary>
    public static VirtualItem CreateForRewardShow(int id)
    {
        VirtualItem virtualItem = new VirtualItem();
        virtualItem.ConfigForRewardShow(id);
        return virtualItem;
    }

    public static VirtualItem Creator(int id)
    {
        VirtualItem virtualItem = null;
        // Ids from 7001 to 7999 become an EquipItemNew built with the id and 1. Ids from 22010001
        // to 22029999 become a player actor built from NpcBaseData. Any other id is looked up in
        // the item table.
        if (id >= 7001 && id < 8000)
        {
            virtualItem = new EquipItemNew(id, 1);
        }
        else if (id >= 22010001 && id < 22030000)
        {
            NpcBaseData magicData = new NpcBaseData(id);
            virtualItem = PlayerActor.CreatePlayerActor(magicData.fellowId, magicData);
        }
        else
        {
            // Only BADGE_ENCHANT_ITEM rows get a subclass here; every other row type becomes a
            // plain VirtualItem.
            ItemTable itemTable = DataTableMgr.Instance.GetItemTable(id);
            if (itemTable != null)
            {
                if (itemTable.ItemType == (int)EItemType.BADGE_ENCHANT_ITEM)
                {
                    virtualItem = new EnchantItem(id);
                }
                else
                {
                    virtualItem = new VirtualItem(id);
                }
            }
        }
        // Null when the id is outside both ranges and has no item table row, so callers must
        // check.
        return virtualItem;
    }

    public static VirtualItem Creator(ItemData rd)
    {
        VirtualItem virtualItem = null;
        // Equipment is built from the id and 1, without rd.Count. Enchant items get type and count
        // assigned after construction. Every other type builds a plain VirtualItem.
        switch ((EItemType)rd.Type)
        {
        case EItemType.EQUIP:
            virtualItem = new EquipItemNew(rd.ID, 1);
            break;
        case EItemType.BADGE_ENCHANT_ITEM:
            virtualItem = new EnchantItem(rd.ID);
            virtualItem.Type = rd.Type;
            virtualItem.Count = rd.Count;
            break;
        default:
            virtualItem = new VirtualItem(rd.ID, rd.Type, rd.Count);
            break;
        }
        return virtualItem;
    }

    /// <summary>
    /// Same type switch as the ItemData overload, taking the fields as separate arguments.
    /// </summary>
    public static VirtualItem Creator(int id, int type, int count)
    {
        VirtualItem virtualItem = null;
        switch ((EItemType)type)
        {
        case EItemType.EQUIP:
            virtualItem = new EquipItemNew(id, 1);
            break;
        case EItemType.BADGE_ENCHANT_ITEM:
            virtualItem = new EnchantItem(id);
            virtualItem.Type = type;
            virtualItem.Count = count;
            break;
        default:
            virtualItem = new VirtualItem(id, type, count);
            break;
        }
        return virtualItem;
    }

    public static VirtualItem Creator(ProtoItemInfo itemInfo)
    {
        VirtualItem virtualItem = null;
        // Gems, equipment and badges also receive the server UID. Fragments and enchant items take
        // item_num as Count, fellows become player actors by item id, and other types keep
        // item_num through the base constructor.
        switch (itemInfo.item_type)
        {
        case (int)EItemType.GEM:
            virtualItem = new GemItem(itemInfo.item_id, 1, itemInfo.UID);
            break;
        case (int)EItemType.FELLOW:
            virtualItem = PlayerActor.CreatePlayerActor(itemInfo.item_id);
            break;
        case (int)EItemType.EQUIP:
            virtualItem = new EquipItemNew(itemInfo.item_id, itemInfo.UID, 1);
            break;
        case (int)EItemType.GEM_FRAGMENT:
            virtualItem = new FragmentItem(itemInfo.item_id);
            virtualItem.Count = itemInfo.item_num;
            break;
        case (int)EItemType.BADGE_ITEM:
            virtualItem = new BadgeItem(itemInfo.item_id, itemInfo.UID, itemInfo.BadgeLevel);
            break;
        case (int)EItemType.BADGE_ENCHANT_ITEM:
            virtualItem = new EnchantItem(itemInfo.item_id);
            virtualItem.Count = itemInfo.item_num;
            break;
        default:
            virtualItem = new VirtualItem(itemInfo.item_id, itemInfo.item_type, itemInfo.item_num);
            break;
        }
        return virtualItem;
    }

    /// <summary>
    /// Same copy as ConfigVirtualItem without the path and change lookups, so an item from
    /// CreateForRewardShow keeps null Location and ChangeList and HasLocation is false.
    /// </summary>
    protected void ConfigForRewardShow(int id)
    {
        ItemTable itemTable = DataTableMgr.Instance.GetItemTable(id);
        if (itemTable == null)
        {
            return;
        }
        this.mId = id;
        this.mInventoryType = itemTable.BagType;
        this.mDescription = itemTable.Description;
        this.mEnchantValue = itemTable.EnchantValue;
        this.mUseLevel = itemTable.UseLevel;
        this.mSellPrice = itemTable.Price;
        this.mMaxCount = (SInt)itemTable.MaxCount;
        this.mUseValue = itemTable.Value;
        this.mItemType = itemTable.ItemType;
        this.mUsable = itemTable.IsUsed;
        this.mDropWays = itemTable.DropWays;
        this.mItemShowTypeName = itemTable.ItemShowTypeName;
        this.mIsFragment = itemTable.IsFragment;
        this.mName = itemTable.Name;
        this.mQuality = itemTable.Quality;
        this.mIconName = itemTable.Icon;
        this.mResource = itemTable.Resource;
        this.mItemSortVal = itemTable.SortVal;
    }

    protected void ConfigVirtualItem(int id)
    {
        ItemTable itemTable = DataTableMgr.Instance.GetItemTable(id);
        if (itemTable == null)
        {
            return;
        }
        this.mId = id;
        this.mInventoryType = itemTable.BagType;
        this.mDescription = itemTable.Description;
        this.mEnchantValue = itemTable.EnchantValue;
        this.mUseLevel = itemTable.UseLevel;
        this.mSellPrice = itemTable.Price;
        this.mMaxCount = (SInt)itemTable.MaxCount;
        this.mUseValue = itemTable.Value;
        this.mItemType = itemTable.ItemType;
        // The array has one slot per table entry. Paths the path table cannot resolve are skipped,
        // and resolved ones are packed at the front, leaving default entries at the end.
        this.mLocation = new PathFinding[itemTable.Location.Length];
        int locationCount = 0;
        for (int i = 0; i < itemTable.Location.Length; i++)
        {
            ItemPathTable itemPathTable = DataTableMgr.Instance.GetItemPathTable(itemTable.Location[i]);
            if (itemPathTable != null)
            {
                this.mLocation[locationCount++] = new PathFinding(itemPathTable.Description, itemPathTable.Location);
            }
        }
        this.mUsable = itemTable.IsUsed;
        this.mDropWays = itemTable.DropWays;
        this.mItemShowTypeName = itemTable.ItemShowTypeName;
        this.mIsFragment = itemTable.IsFragment;
        this.mName = itemTable.Name;
        this.mQuality = itemTable.Quality;
        this.mIconName = itemTable.Icon;
        this.mResource = itemTable.Resource;
        this.mItemSortVal = itemTable.SortVal;
        this.mChangeList = new ChangeObject[itemTable.ChangeList.Length];
        int changeCount = 0;
        for (int j = 0; j < itemTable.ChangeList.Length; j++)
        {
            // Rows are read as type, id, count, so {3, 1001, 5} becomes an entry with id 1001,
            // type 3 and count 5. Rows shorter than three values are skipped and, as with
            // locations, leave default entries at the end.
            int[] row = itemTable.ChangeList[j];
            if (row.Length > 2)
            {
                this.mChangeList[changeCount++] = new ChangeObject(row[1], row[0], row[2]);
            }
        }
    }

    public virtual void Dispose()
    {
        // Repeated calls return at once; after the first call the string fields are null, so their
        // getters return null rather than empty strings.
        if (this.mbDisposed)
        {
            return;
        }
        if (this.mChangeList != null)
        {
            this.mChangeList = null;
        }
        if (this.mLocation != null)
        {
            this.mLocation = null;
        }
        this.mName = null;
        this.mInstruction = null;
        this.mDescription = null;
        this.mIconName = null;
        this.mResource = null;
        this.mDropWays = null;
        this.mItemShowTypeName = null;
        this.mbDisposed = true;
    }

    [NoToLua]
    public bool IsCanUseLevelBox(int playerLevel)
    {
        // With UseLevel 30, a level 29 player gets false and a level 30 player true; any other
        // item type gives false.
        return this.mItemType == (int)EItemType.LEVEL_BOX && playerLevel >= this.mUseLevel;
    }

    public bool IsCanCombine()
    {
        // Only combine scrolls qualify, using the EquipCombineNewTable row keyed by this item's
        // id. A required Cnt of 10 returns true with 12 held and false with 9; a missing row
        // returns false.
        if (this.mItemType == (int)EItemType.EQUIP_CONBINE_SCROLL)
        {
            EquipCombineNewTable equipCombineNewTable = DataTableMgr.Instance.GetEquipCombineNewTable(this.mId);
            if (equipCombineNewTable != null)
            {
                int cnt = equipCombineNewTable.Cnt;
                if (cnt <= (int)this.mCount)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The price covers the requested count: price 10 with a count of 5 gives 50.
    /// </summary>
    public int SellItem(int count)
    {
        return this.mSellPrice * count;
    }

    public static void AddToBag(VirtualItem item)
    {
    }

    /// <summary>
    /// Slot labels indexed by position; index 0 is empty, and positions 1 to 6 carry labels.
    /// </summary>
    private static string[] s_ItemPosDes = new string[]
    {
        string.Empty,
        "头部",
        "衣服",
        "武器",
        "裤子",
        "鞋子",
        "饰品"
    };

    public static string GetPosDes(int pos)
    {
        // Positions outside 1 to 6, for example 0 or 7, return an empty string.
        if (pos < 1 || pos > VirtualItem.s_ItemPosDes.Length - 1)
        {
            return string.Empty;
        }
        return VirtualItem.s_ItemPosDes[pos];
    }

    public static EItemType GetItemType(int id)
    {
        ItemTable itemTable = DataTableMgr.Instance.GetItemTable(id);
        if (itemTable == null)
        {
            // Ids without an item table row map to NOT_SPECIFIED rather than failing.
            return EItemType.NOT_SPECIFIED;
        }
        return (EItemType)itemTable.ItemType;
    }
}
