/// <summary>
/// Event codes that the pages and managers name on CoreEvent itself (CoreEvent.VipChanged,
/// CoreEvent.EventName.BADGE_LIST_REFRESH, CoreEvent.GameEvent.CurrencyChanged). Each name has a
/// code of its own, or the code its listeners hear under another name, so senders and listeners meet.
/// </summary>
public partial class CoreEvent
{
    /// <summary>
    /// Top-level numbers of their own follow list position from 7330001: OnDrag, first in the list,
    /// is 7330001, and StopMenuSoundEvent, fourteenth, is 7330014. A position filled by a borrowed
    /// id leaves its number free, so no name here holds 7330002, the number that VipChanged's
    /// position would give.
    /// </summary>
    public const int OnDrag = 7330001;
    public const int VipChanged = EGameEvent.GameEvent_VipDataChanged;
    public const int RoleDataChange = 7330003;
    public const int CrossServiceResourceGetSeaInfo = GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_SEA_INFO;
    public const int CrossServiceResourceGetShipRobNum = GameEventIDs.EID_CROSS_SERVICE_RESOURCE_ROB_NUM_REFRESH;
    public const int CrossServiceResourceGetSeaPortInfo = 7330006;
    public const int CrossServiceResourceGetReward = GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_REWARD;
    public const int RequestCloseHeroPeaceWnd = GameEventIDs.EID_HERO_PEACE;
    public const int GetCloseTip = GameEventIDs.EID_GET_FELLOW_CLOSE;
    public const int FellowShowScrollUnlock = GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE;
    public const int BackupIDG = 7330011;
    public const int PrevFlashTip = 7330012;
    public const int EquipSwitch = 7330013;
    public const int StopMenuSoundEvent = 7330014;

    /// <summary>
    /// Uses 7330101 upward by position. The first three names have numbers of their own, and the
    /// rest borrow GameEventIDs or top-level GameEvent codes.
    /// </summary>
    public static class EventName
    {
        public const int SOCKET_CONNECTION_LOST = 7330101;
        public const int LAZYITEM = 7330102;
        public const int BADGE_LIST_REFRESH = 7330103;
        public const int BADGE_COMBINE_RESULT = GameEventIDs.EID_BADGE_COMBINE;
        /// <summary>
        /// The global:: prefix is needed because, inside CoreEvent, GameEvent names the nested
        /// class below rather than the top-level GameEvent that holds BADGE_DETAIL_UPGRADE_SELECT.
        /// </summary>
        public const int BADGE_LEVELUP = global::GameEvent.BADGE_DETAIL_UPGRADE_SELECT;
        public const int BADGE_LEVELUP_RESULT = global::GameEvent.BADGE_DETAIL_UPGRADE;
        public const int BADGE_FELLOWCHANGE_RESULT = GameEventIDs.EID_BADGE_EQUIP;
        public const int BADGE_ADDENCHANT_RESULT = global::GameEvent.BADGE_DETAIL_ENCHANT;
        public const int BADGE_REBORN_RESULT = global::GameEvent.BADGE_DETAIL_RESET;
    }

    /// <summary>
    /// All seven have numbers of their own, 7330201 to 7330207, in list order.
    /// </summary>
    public static class GameEvent
    {
        public const int CurrencyChanged = 7330201;
        public const int PlayerNameChg = 7330202;
        public const int AvatarLoad = 7330203;
        public const int DialogOver = 7330204;
        public const int NextDialogue = 7330205;
        public const int NextDialogueFinish = 7330206;
        public const int UILoadOver = 7330207;
    }
}
