/*
 * Inventory entry that adds an equipment id, a gem id, a new-item flag and a badge instance id to
 * a table-configured VirtualItem; constructor arguments left out default to zero or false.
 */
using UnityEngine;

public class InventoryItem : VirtualItem
{
    private long mEquipID;

    private long mGemID;

    private bool mIsNew;

    public long BadgeInstanceID { get; set; }

    public long GemID
    {
        get
        {
            return this.mGemID;
        }
    }

    public bool IsNew
    {
        get
        {
            return this.mIsNew;
        }
        set
        {
            this.mIsNew = value;
        }
    }

    public long EquipID
    {
        get
        {
            return this.mEquipID;
        }
    }

    /// <summary>
    /// Write-only; assigns the inherited icon field so callers can replace the icon name loaded
    /// from the item table.
    /// </summary>
    public string IconName
    {
        set
        {
            this.mIconName = value;
        }
    }

    public InventoryItem(int ItemID) : base(ItemID)
    {
        this.BadgeInstanceID = 0L;
    }

    public InventoryItem(int ItemID, int ItemType, int ItemCount, long EquipID = 0L, long GemID = 0L, bool IsNew = false) : base(ItemID, ItemType, ItemCount)
    {
        this.mEquipID = EquipID;
        this.mGemID = GemID;
        this.mIsNew = IsNew;
        this.BadgeInstanceID = 0L;
    }
}
