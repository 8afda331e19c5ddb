/// <summary>
/// Inventory content filters ICT_ALL, ICT_GEM_EQUIP and ICT_BADGE, numbered 0, 1 and 2.
/// </summary>
public enum EM_InventoryConentType
{
    ICT_ALL = 0,
    ICT_GEM_EQUIP = 1,
    ICT_BADGE = 2
}
