/// <summary>
/// Single member ITEM_QUALITY_WHITE, value 0, which default(EItemQualityType) returns.
/// </summary>
public enum EItemQualityType
{
    ITEM_QUALITY_WHITE = 0
}
