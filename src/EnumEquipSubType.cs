/// <summary>
/// Equipment sub types, as the adventure shop's tabs select them (tab 0 shows all).
/// </summary>
public enum EnumEquipSubType
{
    WEAPON_ID = 1,
    VEST_ID = 2,
}
