public class EGuildBattleEvent
{
    public const int SyncResultInfo = 0;
    public const int ConnectEvt = 7310106;
    public const int RequestStartBattle = 7310107;
    public const int RequestEndBattle = 7310108;
}
