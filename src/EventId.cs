public class EventId
{
    public const int ChallengeDungeonGot = 7310333;
    public const int DalmaCardGotCards = 7310334;
    public const int DalmaCardValidResult = 7310335;
    public const int DalmaCardGotRankList = 7310336;
    public const int Gemini = 7310337;
    public const int UpdateModuleHint = 7310338;
    public const int UpdatePortraitHintStatus = 7310339;
    public const int OnInventoryUse = 7310340;
    public const int OnInventoryList = 7310341;
    public const int FellowExpItemUsed = 7310342;
    public const int BadgeSellChanged = 7310343;
    public const int Relic_Notify_Map = 7310344;
    public const int RelicFightSatatuSignNotation = 7310345;
    public const int Relic_Notify_PlayerMove = 7310346;
    public const int Relic_Notify_NewPlayer = 7310347;
    public const int Relic_Notify_BuildStatus = 7310348;
    public const int Relic_Notify_Point = 7310349;
    public const int Relic_Notify_BattleInfos = 7310350;
    public const int Relic_Notify_BattleResult = 7310351;
    public const int Relic_Notify_Mvp = 7310352;
    public const int Relic_Notify_Join = 7310353;
    public const int Relic_Notify_Rank = 7310354;
    public const int Relic_Notify_Report = 7310355;
    public const int RelicClickBuildingNotityCampFlag = 7310356;
    public const int Relic_Notify_PlayerRelived = 7310357;
    public const int RelicFightHardStatusCoroutine = 7310358;
    public const int RELICFIGHT_CHAT = 7310359;
}
