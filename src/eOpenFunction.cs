/// <summary>
/// Functions that the guild task page sends the player to.
/// </summary>
public enum eOpenFunction
{
    WORLD_EXPLORE = 1,
    PIRATE_ATTACK = 2,
    GOLD_SUMMON = 3,
    EXP_SUMMON = 4,
}
