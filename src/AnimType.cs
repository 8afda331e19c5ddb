/// <summary>
/// Plain int constants for animation hooks, numbered zero to two.
/// </summary>
public class AnimType
{
    public const int OnCreate = 0;
    public const int OnDestroy = 1;
    public const int RIGHT_IN = 2;
}
