/*
 * Fellow placement states, each carrying HeroPlayerActor's matching FELLOW_STATE constant value.
 */
namespace EnumInfo
{
    public enum PlayerFellowState
    {
        FellowInCabin = HeroPlayerActor.FELLOW_STATE_AS_ADJUTANT,
        FellowInHall = HeroPlayerActor.FELLOW_STATE_FREE,
        FellowInTeam = HeroPlayerActor.FELLOW_STATE_IN_TEAM
    }
}
