public enum EquipType
{
    EQUIP_TYPE_GEM = 0
}
