namespace EnumInfo
{
    public enum ItemID
    {
        TOTEM = 0
    }
}
