/// <summary>
/// Each value is a distinct bit, so several flags can be combined with bitwise OR.
/// </summary>
public enum NpcTypeFlag
{
    IsBoss              = 1,
    IsElite             = 2,
    IsImmunityHitFly    = 4,
    IsImmunityHitBack   = 8,
    IsDisableMove       = 16,
    IsHero              = 32,
}
