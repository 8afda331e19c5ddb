/// <summary>
/// Ids read under this name (BadgeDetailUIPage.cs, BattleTeamData.cs, FellowAdjutant.cs, GameMgr.cs ...). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GameEvent
{
    public const int BADGE_DETAIL_UPGRADE_SELECT = 120026;
    public const int BADGE_DETAIL_UPGRADE = 120027;
    public const int BADGE_DETAIL_ENCHANT_SELECT = GameEventIDs.EID_BADGE_ENCHANT_SELECTED;
    public const int BADGE_DETAIL_ENCHANT = 120029;
    public const int BADGE_DETAIL_RESET = 120030;
    public const int Ev_E_EmbattlePrefabReprot = GameEventIDs.EID_UI_REFRESH_PREFAB_TEAM;
    public const int OnTeamEditFellowAdjutantCabin = GameEventIDs.EID_ADJUTANT_FELLOW_CHANGE;
    public const int EnableUI = 120033;
    public const int DoThirdSDKLogin = 120034;
    public const int DoThirdSDKLoginOut = 120035;
    public const int FINISH_ORDER_SUCCESS = 120036;
    public const int GotoScreen = 120038;
    public const int DE_PLAYQUEUEINFO = 120040;
    public const int SERVER_RESET_TIME = GameEventIDs.EID_SERVER_TIME_NOTIFY;
    public const int NOTIFY_GUILD_BATTLE = 120042;
    public const int BATTLEPAUSEEVNET = 120043;
    public const int RELOGIN_RESET = 120044;
    public const int Game_ShareCallBack = 120045;
    public const int UI_SIGN_INFO_REFRESH = 120054;
    public const int UI_LOAD_SIGN_INFO = 120055;
    public const int UI_REQUEST_SIGNIN = 120056;
    public const int UI_MAIN_HAS_SIGN = 120057;
    public const int UI_INVENTORY_LIST_CHANGED = 120058;
    public const int UI_REQUEST_SIGNIN_PRIZE = 120059;
    public const int SHOW_GUIDE = 120060;
    public const int INVENTORY_CRYSTAL_DATA = GameEventIDs.EID_CRYSTAL_COMBINE;
    public const int EQUIP_GO_TO_ENCHANT_INFO = 120064;
    public const int INVENTORY_HERO_FRESH = 120069;
    public const int UI_LEVELUP = GameEventIDs.EID_UI_REFRESH;
    public const int INVENTORY_SOUL_ADD = 120071;
    public const int SERV_PLAYER_PROFILE = 120072;
    public const int EVT_LOCALPLAYER_INFO = 120073;
    public const int EVT_FUNCOPEN_NOTICE = 120074;
    public const int Equip_Select_Consume = 120077;
    public class GameServerTimeNotifyT
    {
        public const int EVENT_DEBUG = 5;                          // the type GameMgr sends (GAME_RESET_HOUR), as the other lottery data read it
    }
}
