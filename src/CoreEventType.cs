/// <summary>
/// Event codes under the CoreEventType name. Setup and scene responses use numbers of their own
/// from 7310022 to 7310029. The page names from ANGLE_UP on use numbers from 7340001 to 7340014.
/// The rest borrow GameEventIDs, EV, CoreEvents or EventId values, so they equal the codes those
/// classes hold.
/// </summary>
public class CoreEventType
{
    public const int UpdateSystableEnd = 7310022;
    public const int UpdateSysConfigEnd = 7310023;
    public const int AFTER_LOGIN_SDK_VERIFY_CHECK = 7310024;
    public const int ALL_MESSAGE_BOX_REMOVE = 7310025;
    public const int OPEN_NEW_SCENE_RESPONSE = 7310026;
    public const int GET_SCENE_REWARD = 7310027;
    public const int SWEEP_LEVEL_RESPONSE = GameEventIDs.EID_SWEEP_RESULT;
    public const int GET_SCENE_RESPONSE = 7310029;
    public const int TEAM_FELLOW_CHANGED = GameEventIDs.EID_FTEAM_FELLOWSWITCH;
    public const int TEAM_ACTIVE_TEAMID_CHANGED = GameEventIDs.EID_FTEAM_TEAMSWITCH;
    public const int TEAM_CAPTAIN_ID_CHANGED = GameEventIDs.EID_FTEAM_SETCAPTAIN;
    /// <summary>
    /// Chains through CoreEvents.HeroIllustration, so it equals
    /// GameEventIDs.EID_GET_UNLOCK_BOOK_BUFF.
    /// </summary>
    public const int Book_UnlockWholeFamily_Success = CoreEvents.HeroIllustration;
    // The event names pages call as CoreEvent.EventType.X (EventType there is the instance's code).
    public const int ANGLE_UP = 7340001;
    public const int INVENTORY_DATA_FRESH = 7340002;
    /// <summary>
    /// Reuses the fellow detail open id. SHOW_TARGET_PARTIAL_UI below reuses the close id, which
    /// CEvent.UI_FELLOW_INFORMATION_CLOSE also holds.
    /// </summary>
    public const int NOTICE_BADGE_MAIN_PAGE_DISABLE = GameEventIDs.EID_UI_FELLOW_DETAIL_OPEN;
    public const int NOTICE_NEWER_GUIDE = 7340004;
    public const int PAGE_OPEN = 7340005;
    /// <summary>
    /// EV members need an explicit (int) cast before a const int can hold them.
    /// </summary>
    public const int REQ_ITEM_USE = (int)EV.FELLOW_ADD_EXP;
    public const int REQ_RESET_ATTR = GameEventIDs.EID_FELLOW_RESET;
    public const int RESPONSE_QUALITY_UP = GameEventIDs.EID_UI_FELLOW_QUALITY_UP;
    public const int RESPONSE_STAR_UP = (int)EV.FELLOW_CHANGE_STAR;
    public const int RESPONSE_UPGRADE_POTENTIAL = GameEventIDs.EID_FELLOW_POTENTIAL_ACTIVE;
    public const int RESPONSE_UPGRADE_SKILL = (int)EV.FELLOW_SKILLPOINT_UP;
    /// <summary>
    /// Reads EventId.BadgeSellChanged, so its value is 7310270.
    /// </summary>
    public const int SELL_ITEM = EventId.BadgeSellChanged;
    public const int SERVER_UPDATE_RESOURCE = GameEventIDs.EID_UI_REFRESH;
    public const int SHOW_HERO_DETAIL_UI = 7340014;
    public const int SHOW_TARGET_PARTIAL_UI = GameEventIDs.EID_UI_FELLOW_DETAIL_CLOSE;
    public const int USE_POTION = GameEventIDs.EID_CLICK_POTION;
}
