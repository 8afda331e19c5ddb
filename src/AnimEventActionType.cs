/// <summary>
/// Actions an animation event can request: none (0) or pause (1).
/// </summary>
public enum AnimEventActionType
{
    None = 0,
    Pause = 1,
}
