/// <summary>
/// ETCPERR_SUCCESS is 0, so a zero errno casts to ETCPERR_SUCCESS.
/// </summary>
public enum ETcpErrno
{
    ETCPERR_SUCCESS = 0
}
