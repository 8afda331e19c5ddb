public enum EnumPage
{
    EquipmentGetScroll = 7320038
}
