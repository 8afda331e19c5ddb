/// <summary>
/// Values read under this name (ActivityLotteryData.cs): the item types of the lottery tables' rows, where a fellow is
/// EItemType.FELLOW (as the bar view asks for it, GetItemsByType(5)); CONSORT numbered in declaration order.
/// </summary>
public enum ProductDataType
{
    PRODUCT_DATA_TYPE_FELLOW = (int)EItemType.FELLOW,
    PRODUCT_DATA_TYPE_CONSORT = 1,
}
