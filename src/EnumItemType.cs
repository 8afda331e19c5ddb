public enum EnumItemType
{
    HoardItem = 7310121,
    SoulItem = 0,
    SoulMixFragment = 1
}
