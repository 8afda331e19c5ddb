public enum CTCGameEvent
{
    GoldClash_RequestGetGoldClashRefresh = 7310035
}
