/*
 * VItemType enum in EnumInfo; VIT_Fellow, zero, is its only member.
 */
namespace EnumInfo
{
    public enum VItemType
    {
        VIT_Fellow = 0
    }
}
