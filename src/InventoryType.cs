/// <summary>
/// The inventory class of an item (VirtualItem.InventoryType) and the inventory page's tabs.
/// </summary>
public enum InventoryType
{
    All = 0,
    Item = 1,
    Fellow = 2,
    Equip = 3,
    Props = 4,
    Badge = 5,
    Gem = 6,
    Chest = 7,
    LevelBox = 8,
}
