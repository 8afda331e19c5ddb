/// <summary>
/// Both members take the numbers of the matching EItemType members, so a cast between the two enums
/// keeps the value.
/// </summary>
public enum eItemType
{
    IT_EQUIP = (int)EItemType.EQUIP,
    IT_EQUIP_COMBINE = (int)EItemType.EQUIP_CONBINE_SCROLL
}
