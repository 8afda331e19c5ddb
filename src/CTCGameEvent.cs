/// <summary>
/// Its one member reuses the GameEventIDs gold-clash buy-count event id.
/// </summary>
public enum CTCGameEvent
{
    GoldClash_RequestGetGoldClashRefresh = GameEventIDs.EID_GOLDCLASH_BUYCOUNT
}
