namespace EnumInfo
{
    // The totem, the diamond draw's own ticket: item 38, which the draw page counts for its price labels
    // (UIDrawCardPage reads it as GetItemQuantity((int)ItemID.TOTEM)).
    public enum ItemID
    {
        TOTEM = 38
    }
}
