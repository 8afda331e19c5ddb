/// <summary>
/// Holds the page animation constant EPAT_SCALEOUT, zero, as a plain integer.
/// </summary>
public class EUIPageAnimType
{
    public const int EPAT_SCALEOUT = 0;
}
