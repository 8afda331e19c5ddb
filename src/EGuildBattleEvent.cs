public class EGuildBattleEvent
{
    public const int SyncResultInfo = 0;
    public const int ConnectEvt = 7310139;
    public const int RequestStartBattle = 7310140;
    public const int RequestEndBattle = 7310141;
    public const int RequestEnterBattleField = 7310142;
}
