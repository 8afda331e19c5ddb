/// <summary>
/// Holds a single result constant, OK, with value zero.
/// </summary>
public class ErrorCodes
{
    public const int OK = 0;
}
