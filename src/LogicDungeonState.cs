/// <summary>
/// Builds a battle state; the enum lists the stages in the order they run.
/// </summary>
internal delegate LogicBattleState LogicBattleStateCreator(LogicBattle battle);
public enum LogicBattleStateType
{
    None = 0,
    Start,
    Preloading,
    Prepare,
    Battle,
    DungeonWin,
    DungeonFailed,
    End
}
