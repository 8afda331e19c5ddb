/// <summary>
/// Wraps a nested ErrorCode enum whose only member, Success, is zero.
/// </summary>
public class ErrorCodeEnum
{
    public enum ErrorCode
    {
        Success = 0
    }
}
