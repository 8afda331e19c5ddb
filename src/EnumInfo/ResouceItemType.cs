/*
 * ResouceItemType enum in EnumInfo; Fellow, zero, is its only member.
 */
namespace EnumInfo
{
    public enum ResouceItemType
    {
        Fellow = 0
    }
}
