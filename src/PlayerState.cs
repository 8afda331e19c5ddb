/// <summary>
/// Values read under this name (UIGuildBattleFightPage.cs), numbered in declaration order.
/// </summary>
public enum PlayerState
{
    FIGHTING = 0,
    LEADER_FIGHTING = 1,
}
