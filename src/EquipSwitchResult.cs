/// <summary>
/// Results of switching equipment; only success, value zero, is defined.
/// </summary>
public enum EquipSwitchResult
{
    EUSR_SUCCESS = 0
}
