/// <summary>
/// Matches a buff's type against a type or category number of a remove or immunity function.
/// </summary>
public static class BattleBuffDataMgr
{
    /// <summary>
    /// Types up to 200 match themselves; 0 is no type and falls in no category. Types 1 to 100
    /// are harmful (BattleBuffType's debuff flags: burned, poisoned, stark, vertigo, silence) and
    /// 101 to 200 helpful. 201 is any helpful buff and 202 any harmful one (the two that
    /// FighterBuffManager removes one of at random), 203 the controls (stark, vertigo, silence)
    /// and 204 the damage over time (burned, poisoned).
    /// </summary>
    public static bool IsMatchType(int buffType, int matchType)
    {
        switch (matchType)
        {
            case 201: return buffType > 100 && buffType <= 200;
            case 202: return buffType > 0 && buffType <= 100;
            case 203: return buffType == (int)BattleBuffType.Stark || buffType == (int)BattleBuffType.Vertigo || buffType == (int)BattleBuffType.Silence;
            case 204: return buffType == (int)BattleBuffType.Burned || buffType == (int)BattleBuffType.Poisoned;
        }
        return buffType == matchType;
    }
}
