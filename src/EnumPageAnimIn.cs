/// <summary>
/// Page entry animation constants: HalfToFull is zero, RightToMid is one.
/// </summary>
public class EnumPageAnimIn
{
    public const int HalfToFull = 0;
    public const int RightToMid = 1;
}
