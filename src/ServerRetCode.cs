/// <summary>
/// The result of a scene request.
/// </summary>
public enum ServerRetCode
{
    Success = 0,
    StarNotEnough = 1,
}
