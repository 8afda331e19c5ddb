/// <summary>
/// The result field of a server answer.
/// </summary>
public enum ResultCode
{
    AllSucceeded = 0,
}
