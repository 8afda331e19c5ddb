/// <summary>
/// Equipment camps numbered 1 to 4, each one above EnumDef.MAIN_CAMP_ID's like-named member.
/// </summary>
public enum EquipCampType
{
    EPAT_CARIBBEAN = 1,
    EPAT_NAVY = 2,
    EPAT_SEA_MONSTER = 3,
    EPAT_OTHER = 4
}
