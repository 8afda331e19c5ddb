/// <summary>
/// Values read under this name (UITheWorldOfAdventurePage.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public enum ServerMessageMap
{
    SUCCESS = 0,
    ADVENTURE_SWEEP_SET_NOT_IN_TEAM_FIRST = 1,
    ADVENTURE_DUNGEON_NOT_PASSED = 2,
}
