/// <summary>
/// Battle buff kinds; values jump from 4 to 11 for Silence, so they are not contiguous.
/// </summary>
public enum BattleBuffType
{
    None = 0,
    Burned = 1,
    Poisoned = 2,
    Stark = 3,
    Vertigo = 4,
    Silence = 11,
};
