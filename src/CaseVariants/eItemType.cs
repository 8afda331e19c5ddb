public enum eItemType
{
    IT_EQUIP = 0,
    IT_EQUIP_COMBINE = 1
}
