/// <summary>
/// Page exit animation constants: FullToHalf is zero, MidToLeft is one.
/// </summary>
public class EnumPageAnimOut
{
    public const int FullToHalf = 0;
    public const int MidToLeft = 1;
}
