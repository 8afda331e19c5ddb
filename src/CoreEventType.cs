public class CoreEventType
{
    public const int UpdateSystableEnd = 7310022;
    public const int UpdateSysConfigEnd = 7310023;
    public const int AFTER_LOGIN_SDK_VERIFY_CHECK = 7310024;
    public const int ALL_MESSAGE_BOX_REMOVE = 7310025;
    public const int OPEN_NEW_SCENE_RESPONSE = 7310026;
    public const int GET_SCENE_REWARD = 7310027;
    public const int SWEEP_LEVEL_RESPONSE = 7310028;
    public const int GET_SCENE_RESPONSE = 7310029;
    public const int TEAM_FELLOW_CHANGED = 7310030;
    public const int TEAM_ACTIVE_TEAMID_CHANGED = 7310031;
    public const int TEAM_CAPTAIN_ID_CHANGED = 7310032;
    public const int Book_UnlockWholeFamily_Success = 7310033;
}
