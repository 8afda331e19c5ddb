/// <summary>
/// Equipment types; the gem type shares its value with EItemType.GEM.
/// </summary>
public enum EquipType
{
    EQUIP_TYPE_GEM = (int)EItemType.GEM
}
