/*
 * Item kinds in EnumInfo: BaseData, Fellow, EquipTypeOne and Talisman, numbered 0 to 3.
 */
namespace EnumInfo
{
    public enum ItemType
    {
        BaseData = 0,
        Fellow = 1,
        EquipTypeOne = 2,
        Talisman = 3
    }
}
