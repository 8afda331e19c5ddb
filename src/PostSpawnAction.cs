/// <summary>
/// The action taken after spawning, with explicit values from 0 to 2.
/// </summary>
public enum PostSpawnAction
{
    Idle = 0,
    Run = 1,
    DropDown = 2,
}
