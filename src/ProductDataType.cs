/// <summary>
/// Values read under this name (ActivityLotteryData.cs), numbered in declaration order.
/// </summary>
public enum ProductDataType
{
    PRODUCT_DATA_TYPE_FELLOW = 0,
    PRODUCT_DATA_TYPE_CONSORT = 1,
}
