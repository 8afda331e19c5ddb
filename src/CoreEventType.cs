public class CoreEventType
{
    public const int UpdateSystableEnd = 7310046;
    public const int UpdateSysConfigEnd = 7310047;
    public const int MAP_DRAG = 0;
    public const int MAP_ELEMENT_CLICK = 1;
    public const int MAP_END_DRAG = 2;
    public const int AFTER_LOGIN_SDK_VERIFY_CHECK = 7310048;
    public const int ALL_MESSAGE_BOX_REMOVE = 7310049;
    public const int OPEN_NEW_SCENE_RESPONSE = 7310050;
    public const int GET_SCENE_REWARD = 7310051;
    public const int SWEEP_LEVEL_RESPONSE = 7310052;
    public const int GET_SCENE_RESPONSE = 7310053;
    public const int TEAM_FELLOW_CHANGED = 7310054;
    public const int TEAM_ACTIVE_TEAMID_CHANGED = 7310055;
    public const int TEAM_CAPTAIN_ID_CHANGED = 7310056;
    public const int Book_UnlockWholeFamily_Success = 7310057;
}
