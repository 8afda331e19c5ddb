/// <summary>
/// The values are +1 and -1, so either can be used directly as a sign multiplier.
/// </summary>
public enum FourierDirection
{
    Forward = 1,
    Backward = -1
}
