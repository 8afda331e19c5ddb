/// <summary>
/// Single quality member IQ_ORANGE with value 0, the enum default.
/// </summary>
public enum EItemQuailty
{
    IQ_ORANGE = 0
}
