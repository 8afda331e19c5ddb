/// <summary>
/// Strengthen modes; the equipment-based mode, value zero, is the only one.
/// </summary>
public enum EquipStrengthType
{
    BY_EQUIP = 0
}
