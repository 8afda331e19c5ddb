/*
 * Actor info enum; MaxTeamMemberCount is five, its only member.
 */
namespace EnumInfo
{
    public enum PlayerActorInfo
    {
        MaxTeamMemberCount = 5
    }
}
