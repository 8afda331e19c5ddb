/// <summary>
/// None is 0, so a field left at its default value means no control flag.
/// </summary>
public enum LevelAnimControlFlag
{
    None,
    ContinuePlay,
    Pause,
    PauseAtNextEvent,
}
