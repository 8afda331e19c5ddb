/// <summary>
/// Result codes are numbered explicitly: SUCCESS is 0 although it is listed third, so declaration
/// order doesn't matter.
/// </summary>
public enum EResult
{
    FAIL_PARAM_INVALID = 1,
    IN_CD_TIME = 2,
    SUCCESS = 0,
    FAIL_REPEATED_REQUEST = 3
}
