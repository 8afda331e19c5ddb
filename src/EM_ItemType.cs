/// <summary>
/// Inventory classes of items, as GetClassifiedItemsForShow takes them.
/// </summary>
public enum EM_ItemType
{
    Material = 1,
    ExpBox = 2,
    DungeonMaterial = 3,
}
