/// <summary>
/// Battle outcome codes: 0 marks a lost battle and 1 a won one.
/// </summary>
public enum BattleCtrlType
{
    BATTLE_FAIL = 0,
    BATTLE_WIN = 1
}
