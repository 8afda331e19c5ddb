/// <summary>
/// Guild battle event ids as int constants, one literal and three copied from GameEventIDs, so they
/// compare directly with ints.
/// </summary>
public class EGuildBattleEvent
{
    public const int SyncResultInfo = 7310107;
    public const int ConnectEvt = GameEventIDs.EID_CONNECTION_EVENT;
    public const int RequestStartBattle = GameEventIDs.EID_GUILD_BATTLE_START;
    public const int RequestEndBattle = GameEventIDs.EID_GUILD_BATTLE_END;
}
