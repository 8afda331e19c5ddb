/// <summary>
/// Item kinds; SoulItem and SoulMixFragment are 0 and 1, HoardItem a fixed id.
/// </summary>
public enum EnumItemType
{
    HoardItem = 7310123,
    SoulItem = 0,
    SoulMixFragment = 1
}
