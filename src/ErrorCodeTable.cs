/// <summary>
/// Success codes: NoError is zero and EC_SUCCESS takes NetResultCode.Ok's value.
/// </summary>
public class ErrorCodeTable
{
    public const int NoError = 0;
    public const int EC_SUCCESS = (int)NetResultCode.Ok;
}
