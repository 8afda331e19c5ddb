/*
 * Virtual item kinds: item_type_33 is zero, item_type_hero is one.
 */
namespace EnumInfo
{
    public enum VirtualItemType
    {
        item_type_33 = 0,
        item_type_hero = 1
    }
}
