/// <summary>
/// Functions that the guild task page sends the player to, by the function ids its callers hand
/// GetDailyPlaying (FunctionID, FunctionOpenDefine).
/// </summary>
public enum eOpenFunction
{
    WORLD_EXPLORE = FunctionID.WorldExplore,
    PIRATE_ATTACK = FunctionOpenDefine.ID_PIRATE_ATTACK,
    GOLD_SUMMON = FunctionOpenDefine.ID_GOLD_SUMMON,
    EXP_SUMMON = FunctionOpenDefine.ID_EXP_SUMMON,
}
