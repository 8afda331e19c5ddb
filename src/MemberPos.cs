/// <summary>
/// Guild positions, numbered as UIGuildMemberDetailsPage numbers them (a lower number is a higher
/// rank: 2 vice president, 3 manager, 4 member), with removal after the lowest.
/// </summary>
public enum MemberPos
{
    PRESIDENT = 1,
    VICE_PRESIDENT = 2,
    MANAGER = 3,
    LOWLY_MEMBER = 4,
    KICK_OUT = 5,
}
