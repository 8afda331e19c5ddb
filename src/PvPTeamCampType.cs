/// <summary>
/// Values read under this name (SeaBattleManager.cs), numbered in declaration order.
/// </summary>
public enum PvPTeamCampType
{
    SeaBattleCamp = 0,
}
