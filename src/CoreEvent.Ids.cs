/// <summary>
/// Event ids read as CoreEvent.X and CoreEvent.<Group>.X. They take numbers from 7320001 up, above
/// every other event id (GameEvent, EventName, EventEnum, GameEventIDs), so EventMgr sees no collision.
/// The nested EventEnum also hands on the ids of the class of that name. CoreEvent.Names.cs holds the
/// other names (EventName, GameEvent, ...).
/// </summary>
public partial class CoreEvent
{
    public const int ExitTreasureReward = 7320007;
    public const int FellowGetScroll = 7320008;
    public const int GetTrainingAlloState = 7320011;
    public const int GetTraningState = 7320012;
    public const int HeroPeaceResetReply = 7320013;
    public const int ITEM_SELL = 7320014;
    public const int LeaveGuild = 7320015;
    public const int MessageboxClose = 7320016;
    public const int MultiGachaCloseReplyAtShowHero = 7320017;
    public const int NetworkingState = 7320018;
    public const int NotifyOurHero2DPage = 7320019;
    public const int OnConnection = 7320020;
    public const int RefreshAllianceContribute = 7320023;
    public const int RefreshAllianceContributeSuccess = 7320024;
    public const int RefreshGuildCommonInfoDone = 7320025;
    public const int RefreshGuildData_Create_Done = 7320026;
    public const int RefreshGuildData_Now = 7320027;
    public const int RefreshGuildData_done = 7320028;
    public const int RefreshGuildList_join = 7320029;
    public const int RefreshGuildList_list = 7320030;
    public const int RefreshGuildList_search = 7320031;
    public const int SendGetMessageCloseReply = 7320034;
    public const int ServerMessageReFresh = 7320035;
    public const int ServerMessageSignInfo = 7320036;
    public const int UpdatePeaceHero = 7320038;
    public const int getFellowScrollClose = 7320040;

    public class EVT_ENUM
    {
        public const int EVT_RELIC_FIGHT_JOIN_SUCCESS = 7320041;
        public const int EVT_ROLE_CHANGE = 7320042;
    }

    public class EventEnum : global::EventEnum
    {
        public const int EET_NetworkingState = 7320043;
        public const int EET_OnRequestFightRefresh = 7320044;
        public const int EET_OnRequestSetCaptain = 7320045;
        public const int EET_OnRequestSwitchActiveTeam = 7320046;
        public const int EET_OnRequestSwitchTeamEquipment = 7320047;
        public const int EET_OnRequestTeamInfo = 7320048;
        public const int EET_OnSwitchActorGem = 7320049;
        public const int EET_OnTeamMemberSwitch = 7320050;
    }

    public class NetType
    {
        public const int NetLongTimeNotResponse = 7320067;
        public const int ReqAdventureBoxInfo = 7320068;
        public const int ReqAdventureBoxReward = 7320069;
        public const int ReqAdventureDungeonBoxReward = 7320070;
        public const int ReqAdventureRankList = 7320071;
        public const int ReqAdventureSweepList = 7320072;
        public const int ReqAdventureSweepReward = 7320073;
        public const int ReqAdventureTreasureList = 7320074;
        public const int ReqBuyAdventureSweep = 7320075;
        public const int ReqBuyBoxScoop = 7320076;
        public const int ReqEndDungeon = 7320077;
        public const int ReqOpenAdventureRandomBoxList = 7320078;
        public const int ReqOpenNewScene = 7320079;
        public const int ReqSailingRankList = 7320080;
        public const int ReqSailingTopData = 7320081;
        public const int ReqSceneInfo = 7320082;
        public const int ReqStartAdventureSweep = 7320083;
        public const int ReqStartDungeon = 7320084;
        public const int ReqTakeAdventureTreasureReward = 7320085;
    }
}
