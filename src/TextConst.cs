/// <summary>
/// Text keys looked up through KeywordsMgr.T; each key is its own name.
/// </summary>
public class TextConst
{
    public const string MSG_PLAYERINFO_NONE = "MSG_PLAYERINFO_NONE";
    public const string MSG_GLOBAL_ARENA_PLAYER_SERVER_AREA = "MSG_GLOBAL_ARENA_PLAYER_SERVER_AREA";
    public const string MSG_CROSS_SERVICE_RESOURCE_PLAYER_LEVEL = "MSG_CROSS_SERVICE_RESOURCE_PLAYER_LEVEL";
    public const string MSG_GLOBAL_ARENA_MY_RANK = "MSG_GLOBAL_ARENA_MY_RANK";
    public const string MSG_RANK_AFTER_MAX = "MSG_RANK_AFTER_MAX";
}
