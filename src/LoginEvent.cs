/// <summary>
/// Ids read under this name (VersionCheck.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class LoginEvent
{
    public const int ON_GET_CHECK_RES_FAIL = 120173;
    public const int ON_CHECK_PKG_UPDATE_OK = 120174;
    public const int ON_CHECK_PKG_LIST_OK = 120175;
    public const int ON_CHECK_AUTH_OK = 120176;
    public const int ON_SYNC_NTP_FAIL = 120177;
}
