public enum CTCGameEvent
{
    GoldClash_GetCount = 7310059,
    GoldClash_GetGoldClashInfo = 7310060,
    GoldClash_GetGoldClashRank = 7310061,
    GoldClash_RequestGetGoldClashRefresh = 7310062,
    GoldClash_GetGoldClashReward = 7310063
}
