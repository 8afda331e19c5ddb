/*
 * Fellowship team states in EnumInfo: Active is zero, UnActive is one.
 */
namespace EnumInfo
{
    public enum FellowshipTeamState
    {
        Active = 0,
        UnActive = 1
    }
}
