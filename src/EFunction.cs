/// <summary>
/// Single member EFUNCTION_ALLIANCE_WORLDMAP, with value 0, the enum default.
/// </summary>
public enum EFunction
{
    EFUNCTION_ALLIANCE_WORLDMAP = 0
}
