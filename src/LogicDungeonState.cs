/// <summary>
/// The stages of a battle, in the order they run.
/// </summary>
public enum LogicBattleStateType
{
    None = 0,
    EnterBattle = 0,
    Start,
    Preloading,
    Prepare,
    Battle,
    DungeonWin,
    DungeonFailed,
    End
}
