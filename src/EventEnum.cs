/// <summary>
/// Event ids for relic battles, a fourth-week activity, treasure ship games, fellows, battles, ship
/// trade and month cards. Most alias GameEventIDs values and the rest are fixed numbers; because
/// they are plain ints, a listener cannot tell apart names that share an id.
/// </summary>
public class EventEnum
{
    public const int Relic_Battle_Add_Player = GameEventIDs.EID_RELIC_FIGHT_NEW_PLAYER;
    public const int Relic_Battle_Player_Arrived = GameEventIDs.EID_RELIC_FIGHT_ARRIVED;
    public const int Relic_Battle_Mvp_Changed = GameEventIDs.EID_RELIC_FIGHT_MVP;
    public const int Realc_Battle_Player_Notice_Dead = GameEventIDs.EID_RELIC_FIGHT_BATTLE_SHIP_SHOOT_EFFECT;
    public const int Relic_Battle_Select_Player = 7310158;
    public const int Relic_Battle_Update_Players_Ui = 7310159;
    /// <summary>
    /// The fourth-week status and quest-detail replies reuse the seven-day refresh and task-list
    /// ids, so listeners on those ids also receive them.
    /// </summary>
    public const int FOURTH_WEEK_ACTIVITY_GET_STATUS_BACK = GameEventIDs.EID_GET_SEVEN_DAYS_REFRESH;
    public const int FOURTH_WEEK_ACTIVITY_GET_QUEST_DETAIL_BACK = GameEventIDs.EID_TASK_LIST_INFO;
    public const int FOURTH_WEEK_ACTIVITY_TASK_CHANGED = 7310162;
    public const int CREATE_FELLOW_SUCCESS = 7310163;
    public const int MSG_TREASURE_SHIP_INFO_REFRESH = GameEventIDs.EID_TREASURE_SHIP_GAME_INFO_CHANGED;
    public const int MSG_TREASURE_SHIP_GAME_OPP_TALK = GameEventIDs.EID_TREASURE_SHIP_GAME_SWITCH_OPPONENT;
    public const int MSG_TREASURE_SHIP_REFRESH_BYGETDICE = GameEventIDs.EID_TREASURE_SHIP_GAME_GET_DAILY_DICE_SUCCESS;
    /// <summary>
    /// Carries the general UI refresh id shared with other aliases, so any UI refresh reaches its
    /// listeners.
    /// </summary>
    public const int UI_TREASURE_SHIP_REFRESH_CASH = GameEventIDs.EID_UI_REFRESH;
    public const int MSG_TREASURE_SHIP_REFRESH_BYDOCE = GameEventIDs.EID_TREASURE_SHIP_GAME_DICE_OVER;
    public const int CLOSE_RELATION_TIP_PAGE = GameEventIDs.EID_FELLOW_RELATION_ACTIVE_CLOSE;
    /// <summary>
    /// GET_SHARD_HERO and EVENT_REQUEST_CLOSE_HEROPEACE share one id, so a handler for either also
    /// receives the other.
    /// </summary>
    public const int GET_SHARD_HERO = GameEventIDs.EID_HERO_PEACE;
    public const int EVENT_REQUEST_CLOSE_HEROPEACE = GameEventIDs.EID_HERO_PEACE;
    public const int EVENT_SERVER_PAGE_CLOSE = GameEventIDs.EID_GET_FELLOW_CLOSE;
    public const int EVENT_PAGE_SERVERED = 7310173;
    public const int EVENT_BATTLE_CONTINUE_WON = 7310174;
    public const int EVENT_HTTP_CHANGE_MONEY = 7310175;
    public const int EVENT_BATTLE_RESULT = 7310176;
    public const int SHIP_TRADE_SHIP_TRADE_HELP_LIST = GameEventIDs.EID_UI_SHIP_TRADE_GET_HELPER;
    public const int SHIP_TRADE_REFRESH_INFO = GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_BOTTOM;
    public const int ShowChargeEffect = 7310179;
    public const int MonthCardDataAnswer = GameEventIDs.EID_MONTH_CARD_INFO;
}
