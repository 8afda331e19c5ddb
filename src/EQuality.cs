/// <summary>
/// Only EQ_ORANGE, with value 0, which default(EQuality) returns.
/// </summary>
public enum EQuality
{
    EQ_ORANGE = 0
}
