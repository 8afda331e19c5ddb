/*
 * Shop kinds; ADVENTURE takes the value of ShopData.TypeAdventure.
 */
namespace EnumInfo
{
    public enum ShopType
    {
        ADVENTURE = ShopData.TypeAdventure
    }
}
