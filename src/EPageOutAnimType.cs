/// <summary>
/// EPOT_LIGHT is the plain int constant 0 and needs no cast where ints are expected.
/// </summary>
public class EPageOutAnimType
{
    public const int EPOT_LIGHT = 0;
}
