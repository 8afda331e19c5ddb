/// <summary>
/// Only ET_MAX, with value 0, so a zeroed EM_EquipType equals ET_MAX.
/// </summary>
public enum EM_EquipType
{
    ET_MAX = 0
}
