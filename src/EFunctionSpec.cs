/// <summary>
/// A plain int constant, usable wherever an int is expected without a cast.
/// </summary>
public class EFunctionSpec
{
    public const int EFunctionSpec_Illustrated = 0;
}
