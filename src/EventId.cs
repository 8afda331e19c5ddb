public class EventId
{
    public const int ChallengeDungeonGot = 7310263;
    public const int Gemini = 7310264;
    public const int UpdateModuleHint = 7310265;
    public const int UpdatePortraitHintStatus = 7310266;
    public const int OnInventoryUse = 7310267;
    public const int OnInventoryList = 7310268;
    public const int FellowExpItemUsed = 7310269;
    public const int BadgeSellChanged = 7310270;
    public const int RelicFightSatatuSignNotation = 7310271;
    public const int Relic_Notify_PlayerMove = 7310272;
    public const int Relic_Notify_BattleInfos = 7310273;
    public const int Relic_Notify_BattleResult = 7310274;
    public const int RelicClickBuildingNotityCampFlag = 7310275;
    public const int Relic_Notify_PlayerRelived = 7310276;
    public const int RelicFightHardStatusCoroutine = 7310277;
    public const int RELICFIGHT_CHAT = 7310278;
}
