/// <summary>
/// Reuses HeroPlayerActor's fellow state constants, so each enum value equals its integer constant.
/// </summary>
public enum FellowState
{
    FS_MAIN = HeroPlayerActor.FELLOW_STATE_IN_TEAM,
    FS_FREE = HeroPlayerActor.FELLOW_STATE_FREE,
    FS_ADJUTANT = HeroPlayerActor.FELLOW_STATE_AS_ADJUTANT
}
