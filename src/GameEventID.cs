/// <summary>
/// Ids read under this name (ActivityLotteryData.cs, Adjutant.cs, AlrelixSDK.cs, AutoReclaim.cs ...). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GameEventID
{
    public const int SERVER_NETWORKING_STATE = 120087;
    public const int ACTIVITY_LOTTERY_INFO_RESPONSE = 120088;
    public const int ACTIVITY_LOTTERY_TOTAL_FAVOURABLE_REWARD_RESPONSE = 120090;
    public const int ACTIVITY_LOTTERY_ = 120091;
    public const int ACTIVITY_LOTTERY_RESPONSE = 120092;
    public const int UpdateAdjutant = 120093;
    public const int GameEvent_SDK = 120094;
    public const int GameEvent_Payment = 120095;
    public const int GameEvent_Binding_EG = 120096;
    public const int GameEvent_Binding_Emall = 120097;
    public const int RECLAIM_PARTICLE = 120098;
    public const int EXPEDITION_BUY_SHIP_REPAIR = 120100;
    public const int EXPEDITION_ENTER_BATTLE = 120101;
    public const int EXPEDITION_END_BATTLE = 120102;
    public const int HERO_GETRESETDATA = 120113;
    public const int MONEY_CHANGE = 120114;
    public const int L_MYST_INFO = 120115;
    public const int L_MYST_ENTER = 120116;
    public const int CLOSE_GET_EVT = 120117;
    public const int OPEN_FELLOWGET = 120118;
    public const int CLOSE_FELLOWGET = 120119;
    public const int REQUESTCLOSEHEROPEACE = 120120;
    public const int LOBBY_REFRESH_NEWSMENU = 120121;
    public const int LOBBY_DISPLAY_TOPCURRENCE = 120122;
    public const int LOBBY_HIDE_TOPCURRENCE = 120123;
    public const int GUIDE_EVENT = 120124;
    public const int PLAYER_INFO_CHANGED = 120125;
    public const int EVENT_UNLEASHCAPACITY = 120126;
    public const int EVENT_GOTO_MAGICCLASHINFO = 120127;
    public const int EVENT_BATTLERESULTRESPONSE = 120128;
    public const int EVENT_RANK = 120129;
    public const int EVENT_MAGICCLASH_REFRESH = 120130;
    public const int EVENT_MAGICCLASH_REWORD = 120131;
    public const int USER_HTTP_REQUEST_COMPLETE = 120136;
    public const int USER_ACQUIRE_TEMP_ITEM = 120137;
    public const int USER_UITEMPINVENTORYSHOW_UPDATE = 120138;
    public class GoldClash
    {
        public const int ON_GET_REST_COUNT = 120103;
        public const int ON_BUY_REST_COUNT = 120104;
        public const int ON_GET_RANK = 120105;
        public const int ON_GET_REWARD = 120106;
        public const int ON_GET_INFO = 120107;
    }
    public class EnterDungen
    {
        public const int ON_FIGHT = 120108;
        public const int ON_FIGHT_OVER = 120109;
        public const int ON_SWEEP_OVER = 120110;
    }
    public class ResourceLevel
    {
        public const int ON_GET_REST_COUNT = 120111;
        public const int ON_GET_INFO = 120112;
    }
    public class AdjutantEvent
    {
        public const int RequestAdjutantChange = 120132;
    }
    public class Scene
    {
        public const int gSweep = 120133;
    }
    public class UI
    {
        public class Player
        {
            public const int MSG_LEVEL_UP_END = 120134;
        }
        public class Setting
        {
            public const int MSG_OPEN_UI_FIRST_PAGE = 120135;
        }
    }
}
