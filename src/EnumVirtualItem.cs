/// <summary>
/// Virtual item codes; the equipment and quality members reuse EItemType and VirtualItemQuality
/// values.
/// </summary>
public enum EnumVirtualItem
{
    TYPE_PIECE = 0,
    TYPE_CURRENCY = 1,
    TYPE_EQUIPMENT = (int)EItemType.EQUIP,
    QUALITY_PURPLE = EnumInfo.VirtualItemQuality.Purple,
    QUALITY_GOLD = EnumInfo.VirtualItemQuality.Orange
}
