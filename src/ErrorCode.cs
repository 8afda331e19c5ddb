/// <summary>
/// Integer error codes, general and guild-related; Success, ERR_SUCCEED, NONE and ERROR_SUCCESS are
/// all zero, so any of them compares equal to the others.
/// </summary>
public class ErrorCode
{
    public const int TIMEOUT = 1;
    public const int Success = 0;
    public const int ERR_MESSAGE_BUSY = 2;
    public const int ERR_SUCCEED = 0;
    public const int ERR_EXCEPTION = 3;
    public const int NONE = 0;
    public const int EC_GUILD_NAME_SAME = 4;
    public const int EC_GUILD_EXIT_GUILD = 5;
    public const int EC_GUILD_NON_MEMBER = 6;
    public const int EC_GUILD_FULL_MEMBER = 7;
    public const int EC_GUILD_REACH_MINILEVEL = 8;
    public const int ERROR_SUCCESS = 0;
}
