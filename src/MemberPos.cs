/// <summary>
/// Values read under this name (UIGuildMemberDetailsPage.cs), numbered in declaration order.
/// </summary>
public enum MemberPos
{
    PRESIDENT = 0,
    MANAGER = 1,
    VICE_PRESIDENT = 2,
    LOWLY_MEMBER = 3,
    KICK_OUT = 4,
}
