/// <summary>
/// How the equipment info page opens; FROM_MASTER, zero, is the only way.
/// </summary>
public enum EquipInfoPageOpenType
{
    FROM_MASTER = 0
}
