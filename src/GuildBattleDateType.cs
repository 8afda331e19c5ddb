/// <summary>
/// Values read under this name (UIGuildBattlePreparePage.cs), numbered in declaration order.
/// </summary>
public enum GuildBattleDateType
{
    EDATE_SCORE_RANK = 0,
}
