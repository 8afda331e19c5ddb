public enum EnumVirtualItem
{
    TYPE_PIECE = 0,
    TYPE_CURRENCY = 1,
    TYPE_EQUIPMENT = 2,
    QUALITY_PURPLE = 3,
    QUALITY_GOLD = 4
}
