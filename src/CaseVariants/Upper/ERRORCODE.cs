/// <summary>
/// Server result codes: 0 for success and 1 for a server shutdown.
/// </summary>
public enum ERRORCODE
{
    SHUTDOWNSERVER = 1,
    SUCC = 0
}
