/// <summary>
/// What a data manager's request method returns: success when the request went out.
/// </summary>
public enum GameErrorCode
{
    ERROR_CODE_SUCCESS = 0,
}
