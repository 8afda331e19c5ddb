/// <summary>
/// Event codes the pages listen on by their interface names. Where the same event already has a
/// code under another name, the name here points at it; the rest take codes of their own.
/// </summary>
public class UIEvent
{
    /// <summary>
    /// Shares the int code of GameEventIDs.EID_UI_REFRESH, so a listener registered under
    /// MONEY_CHANGE is also reached by every event raised under that code, and the reverse.
    /// </summary>
    public const int MONEY_CHANGE = GameEventIDs.EID_UI_REFRESH;
    /// <summary>
    /// An alias carries the same int as its source, so a handler registered under either name gets
    /// events raised under the other.
    /// </summary>
    public const int OpenHeroGetPage = BattleUIEvent.OpenHeroGetPage;
    public const int CloseHeroGetPage = BattleUIEvent.CloseHeroGetPage;
    public const int ADVENTURE_SCENE = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_LIST;
    public const int SWEEP_LIST = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SWEEP_LIST;
    public const int SCENE_BADGE_PLAY_GET = GameEventIDs.EID_BADGE_PLAY_GET_FINISH_COUNT;
    public const int SCENE_RESOURCE_GOLD_GET = GameEventIDs.EID_RESOURCE_GOLD_GET_FINISH_COUNT;
    public const int SCENE_RESOURCE_EXP_GET = GameEventIDs.EID_RESOURCE_EXP_GET_FINISH_COUNT;
    public const int SERVER_GET_GOLDCLASH_COUNT = GameEventIDs.EID_GOLDCLASH_GET_FINISH_COUNT;
    public const int SERVER_GET_MAGICCLASH_COUNT = GameEventIDs.EID_MAGICCLASH_GET_FINISH_COUNT;
    public const int PLAYER_FELLOW_SWITCH_EVENT = GameEventIDs.EID_FTEAM_FELLOWSWITCH;
    public const int PLAYER_FELLOW_CAPTAIN_SET_EVENT = GameEventIDs.EID_FTEAM_SETCAPTAIN;
    public const int ExitBattle_Ok = GameEventIDs.EID_EXIT_BATTLE_OK;
    public const int GetAdventureRankList = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_ADVENTURE_RANK_LIST;
    public const int SHIP_TRADE_REQUEST = GameEventIDs.EID_SHIP_TRADE_BUY_GOODS;
    public const int SCENE_PASSED_BOX = GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_PASSED_BOX_LIST;
    /// <summary>
    /// From here on, some codes are literals rather than aliases. Each must differ from every other
    /// event code in use, or unrelated events would reach the same listeners.
    /// </summary>
    public const int SHIP_ACTIVITY_REFRESH = 7350005;
    public const int CROSS_SERVICE_RESOURCE_GET = GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_INFO;
    /// <summary>
    /// BuySuccess through BuyRechargeSuccess take consecutive literal codes, so a new code here
    /// needs a value nothing else uses.
    /// </summary>
    public const int BuySuccess = 7350007;
    public const int BuySuccessCase = 7350008;
    public const int BuySuccessFinalUse = 7350009;
    public const int BuyDiamond = 7350010;
    public const int BuyMonthCardSuccess = 7350011;
    public const int BuyRechargeSuccess = 7350012;
}
