/// <summary>
/// Reuses EItemType.EQUIP's number, cast to int because enums don't convert implicitly.
/// </summary>
public enum DropType
{
    EQUIP = (int)EItemType.EQUIP
}
