public class EGuildBattleEvent
{
    public const int SyncResultInfo = 7310107;
    public const int ConnectEvt = 7310108;
    public const int RequestStartBattle = 7310109;
    public const int RequestEndBattle = 7310110;
}
