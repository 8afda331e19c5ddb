/// <summary>
/// One package state, BOUGHT, with value 0, so an unassigned field reads as BOUGHT.
/// </summary>
public enum EPackageStates
{
    BOUGHT = 0
}
