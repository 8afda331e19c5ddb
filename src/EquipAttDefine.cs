/// <summary>
/// Equipment attribute kinds EAD_LUCKY, EAD_HALF_ATTACK, EAD_ALL_PROPERTY_VALUE and EAD_ALL_HP, 0
/// to 3.
/// </summary>
public enum EquipAttDefine
{
    EAD_LUCKY = 0,
    EAD_HALF_ATTACK = 1,
    EAD_ALL_PROPERTY_VALUE = 2,
    EAD_ALL_HP = 3
}
