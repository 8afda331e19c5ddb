/// <summary>
/// Identifies the active SDK integration and the kinds of role data update events.
/// updateRoleDataType has no member with value 8.
/// </summary>
public enum eSdkTools
{
    NONE = 0,
    QuickSdk = 1,
    TpSdk = 2,
    Quamevo = 3,
}

public enum updateRoleDataType
{
    ROLE_CREATE = 0,
    ROLE_LEVEL_UP = 1,
    ROLE_ENTER_SERVER = 2,
    ROLE_LOGIN = 3,
    ROLE_ENTER_GAME = 4,
    ROLE_PAY = 5,
    ROLE_SELECT_SERVER = 6,
    ROLE_EXIT = 7,
    /// <summary>
    /// The value 8 is skipped, so a cast from 8 yields an unnamed value.
    /// </summary>
    ROLE_GET_ORDER = 9,
    ROLE_FINISH_ORDER = 10,
    ROLE_CHANGE_NAME = 11,
}
