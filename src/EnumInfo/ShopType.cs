namespace EnumInfo
{
    public enum ShopType
    {
        ADVENTURE = 0
    }
}
