/// <summary>
/// Event ids read as CoreEvent.X and CoreEvent.<Group>.X. They take numbers from 7320001 up, above
/// every other event id (GameEvent, EventName, EventEnum, GameEventIDs), so EventMgr sees no collision.
/// The nested EventEnum also hands on the ids of the class of that name. CoreEvent.Names.cs holds the
/// other names (EventName, GameEvent, ...).
/// </summary>
public partial class CoreEvent
{
    /// <summary>
    /// Numbers of their own rise with the names, which are in ordinal string order.
    /// getFellowScrollClose comes last because lower-case letters sort after upper-case ones. Not
    /// every number in the range is held by a name here; for example, no name holds 7320009 to
    /// 7320012.
    /// </summary>
    public const int ExitTreasureReward = 7320007;
    public const int FellowGetScroll = 7320008;
    /// <summary>
    /// These two names are spelled differently and hold different GameEventIDs values: the training
    /// accelerate info id and the training camp refresh id. They cannot replace each other.
    /// </summary>
    public const int GetTrainingAlloState = GameEventIDs.EID_GET_TRAIN_ACCELERATE_INFO;
    public const int GetTraningState = GameEventIDs.EID_REFRESH_TRAINING_CAMP;
    public const int HeroPeaceResetReply = 7320013;
    public const int ITEM_SELL = 7320014;
    public const int LeaveGuild = 7320015;
    public const int MessageboxClose = 7320016;
    public const int MultiGachaCloseReplyAtShowHero = 7320017;
    public const int NetworkingState = 7320018;
    public const int NotifyOurHero2DPage = 7320019;
    public const int OnConnection = 7320020;
    /// <summary>
    /// The nine alliance and guild names from here to RefreshGuildList_search each hold exactly the
    /// GameEventIDs guild id they name, so a comparison against either name gives the same result.
    /// </summary>
    public const int RefreshAllianceContribute = GameEventIDs.EID_Guild_Donate_Info;
    public const int RefreshAllianceContributeSuccess = GameEventIDs.EID_Guild_Donate_Result;
    public const int RefreshGuildCommonInfoDone = GameEventIDs.EID_GUILD_REFRESH_COMMON_INFO;
    public const int RefreshGuildData_Create_Done = GameEventIDs.EID_Guild_Created;
    public const int RefreshGuildData_Now = GameEventIDs.EID_GUILD_REFRESH_SELF_COMMON_INFO;
    public const int RefreshGuildData_done = GameEventIDs.EID_Guild_Info;
    public const int RefreshGuildList_join = GameEventIDs.EID_Join_Guild;
    public const int RefreshGuildList_list = GameEventIDs.EID_Get_Guild_List;
    public const int RefreshGuildList_search = GameEventIDs.EID_SEARCH_INFO_BACK;
    public const int SendGetMessageCloseReply = 7320034;
    public const int ServerMessageReFresh = 7320035;
    public const int ServerMessageSignInfo = 7320036;
    public const int UpdatePeaceHero = 7320038;
    public const int getFellowScrollClose = 7320040;

    /// <summary>
    /// Nested group with two numbers of its own, 7320041 and 7320042, continuing after 7320040, the
    /// last top-level number.
    /// </summary>
    public class EVT_ENUM
    {
        public const int EVT_RELIC_FIGHT_JOIN_SUCCESS = 7320041;
        public const int EVT_ROLE_CHANGE = 7320042;
    }

    /// <summary>
    /// The base is written as global::EventEnum because, inside CoreEvent, the bare name EventEnum
    /// would resolve to this nested class itself. A constant declared here with the same name as an
    /// inherited one would hide the inherited one.
    /// </summary>
    public class EventEnum : global::EventEnum
    {
        public const int EET_NetworkingState = 7320043;
        public const int EET_OnRequestFightRefresh = 7320044;
        /// <summary>
        /// These equal CoreEventType.TEAM_CAPTAIN_ID_CHANGED and TEAM_ACTIVE_TEAMID_CHANGED,
        /// because all four read the same two GameEventIDs ids.
        /// </summary>
        public const int EET_OnRequestSetCaptain = GameEventIDs.EID_FTEAM_SETCAPTAIN;
        public const int EET_OnRequestSwitchActiveTeam = GameEventIDs.EID_FTEAM_TEAMSWITCH;
        public const int EET_OnRequestSwitchTeamEquipment = 7320047;
        public const int EET_OnRequestTeamInfo = GameEventIDs.EID_FTEAM_REQUESTINFO;
        public const int EET_OnSwitchActorGem = GameEventIDs.EID_EQUIP_GEM_SUCCESS;
        public const int EET_OnTeamMemberSwitch = 7320050;
    }

    /// <summary>
    /// Network request names. Each adventure request holds the EID_THE_WORLD_OF_ADVENTURE_ id it
    /// names.
    /// </summary>
    public class NetType
    {
        public const int NetLongTimeNotResponse = GameEventIDs.EID_CONNECTION_EVENT;
        public const int ReqAdventureBoxInfo = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_BOX_LIST;
        public const int ReqAdventureBoxReward = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_REWARD;
        public const int ReqAdventureDungeonBoxReward = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_DUNGEON_PASSED_REWARD;
        public const int ReqAdventureRankList = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_ADVENTURE_RANK_LIST;
        public const int ReqAdventureSweepList = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_LIST;
        public const int ReqAdventureSweepReward = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_REWARD;
        public const int ReqAdventureTreasureList = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_TREASURE_LIST;
        public const int ReqBuyAdventureSweep = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_BUY_SWEEP;
        public const int ReqBuyBoxScoop = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_BUY_BOX_SCOOP;
        public const int ReqEndDungeon = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_END_DUNGEON;
        public const int ReqOpenAdventureRandomBoxList = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_OPEN_TREASURE_BOX;
        public const int ReqOpenNewScene = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_OPEN_NEW_SCENE;
        /// <summary>
        /// ReqSailingRankList and ReqSailingTopData are the only NetType members with numbers of
        /// their own, 7320080 and 7320081.
        /// </summary>
        public const int ReqSailingRankList = 7320080;
        public const int ReqSailingTopData = 7320081;
        public const int ReqSceneInfo = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_LIST;
        public const int ReqStartAdventureSweep = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_START_SWEEP;
        public const int ReqStartDungeon = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_START_DUNGEON;
        public const int ReqTakeAdventureTreasureReward = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_TREASURE_REWARD;
    }
}
