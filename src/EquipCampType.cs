public enum EquipCampType
{
    EPAT_CARIBBEAN = 0,
    EPAT_NAVY = 1,
    EPAT_SEA_MONSTER = 2,
    EPAT_OTHER = 3
}
