/// <summary>
/// Success is 0 and failure is 1, so default(eResCode) is RE_SUCCESS.
/// </summary>
public enum eResCode
{
    RE_FAIL = 1,
    RE_SUCCESS = 0
}
