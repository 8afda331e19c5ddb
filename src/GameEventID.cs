/// <summary>
/// Ids read under this name (ActivityLotteryData.cs, Adjutant.cs, AlrelixSDK.cs, ExpeditionData.cs ...). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GameEventID
{
    public const int ACTIVITY_LOTTERY_ = 120091;
    public const int UpdateAdjutant = GameEventIDs.EID_ADJUTANT_CABIN_LEVEL_UP;
    public const int GameEvent_SDK = 120094;
    public const int GameEvent_Payment = 120095;
    public const int GameEvent_Binding_EG = 120096;
    public const int GameEvent_Binding_Emall = 120097;
    public const int EXPEDITION_BUY_SHIP_REPAIR = 120100;
    public const int HERO_GETRESETDATA = 120113;
    public const int LOBBY_REFRESH_NEWSMENU = GameEventIDs.EID_EQUIP_GET_CLOSE;
    public const int LOBBY_DISPLAY_TOPCURRENCE = 120122;
    public const int LOBBY_HIDE_TOPCURRENCE = 120123;
    public const int GUIDE_EVENT = 120124;
    public const int USER_UITEMPINVENTORYSHOW_UPDATE = 120138;
    public class AdjutantEvent
    {
        public const int RequestAdjutantChange = GameEventIDs.EID_ADJUTANT_FELLOW_CHANGE;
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
