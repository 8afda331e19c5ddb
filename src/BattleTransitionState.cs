/// <summary>
/// Screen transition phases: none (0), out (1), black (2) and in (3).
/// </summary>
public enum BattleTransitionState
{
    BTS_None = 0,
    BTS_Out = 1,
    BTS_Black = 2,
    BTS_In = 3,
}
