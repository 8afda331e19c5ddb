public enum EnumItemType
{
    HoardItem = 7310156,
    SoulItem = 0,
    SoulMixFragment = 1
}
