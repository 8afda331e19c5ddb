/// <summary>
/// Matches a buff's type against a type or category number of a remove or immunity function.
/// </summary>
public static class BattleBuffDataMgr
{
    /// <summary>
    /// Types up to 200 match themselves. No table in the shipped data groups types into the
    /// categories above 200, so such a category matches only a buff of that same type number.
    /// </summary>
    public static bool IsMatchType(int buffType, int matchType)
    {
        return buffType == matchType;
    }
}
