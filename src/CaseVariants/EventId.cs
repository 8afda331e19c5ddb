/// <summary>
/// Event ids read through the EventId name. Some borrow GameEventIDs values, so each equals the id
/// it names, while the rest take numbers of their own from 7310263 to 7310277. Gemini and
/// CoreEvent.NetType.NetLongTimeNotResponse both hold EID_CONNECTION_EVENT, and
/// CoreEventType.SELL_ITEM reads BadgeSellChanged, so those names carry the same numbers.
/// </summary>
public class EventId
{
    public const int ChallengeDungeonGot = 7310263;
    public const int Gemini = GameEventIDs.EID_CONNECTION_EVENT;
    public const int UpdateModuleHint = 7310265;
    public const int UpdatePortraitHintStatus = 7310266;
    public const int OnInventoryUse = GameEventIDs.EID_UI_INVENTORY_REFRESH;
    public const int OnInventoryList = GameEventIDs.EID_ITEM_LIST_INFO;
    public const int FellowExpItemUsed = 7310269;
    public const int BadgeSellChanged = 7310270;
    public const int RelicFightSatatuSignNotation = 7310271;
    public const int Relic_Notify_PlayerMove = GameEventIDs.EID_RELIC_FIGHT_MOVE;
    public const int Relic_Notify_BattleInfos = GameEventIDs.EID_RELIC_FIGHT_BATTLE;
    public const int Relic_Notify_BattleResult = GameEventIDs.EID_RELIC_FIGHT_RESULT;
    public const int RelicClickBuildingNotityCampFlag = GameEventIDs.EID_RELIC_FIGHT_BATTLE_BUILD_SHOW_OCCUPY_EFFECT;
    public const int Relic_Notify_PlayerRelived = GameEventIDs.EID_RELIC_FIGHT_RELIVE;
    public const int RelicFightHardStatusCoroutine = 7310277;
    public const int RELICFIGHT_CHAT = GameEventIDs.EID_RELIC_FIGHT_BATTLE_CHAT;
}
