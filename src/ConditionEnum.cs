/// <summary>
/// Condition kinds; only DUNGEON_STAR, with the value 0, is defined.
/// </summary>
public enum ConditionEnum
{
    DUNGEON_STAR = 0
}
