/// <summary>
/// Holds EPIT_LIGHT as the plain int constant 0, usable without a cast.
/// </summary>
public class EPageInAnimType
{
    public const int EPIT_LIGHT = 0;
}
