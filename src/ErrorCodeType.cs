/// <summary>
/// Result type whose only member, OK, is zero.
/// </summary>
public enum ErrorCodeType
{
    OK = 0
}
