/// <summary>
/// The values 0 to 5 are not in weekday order: ONE, THREE and FIVE come first, then TWO, FOUR and
/// SIX.
/// </summary>
public enum CHINESE_DAYOFWEEK
{
    ONE = 0,
    THREE = 1,
    FIVE = 2,
    TWO = 3,
    FOUR = 4,
    SIX = 5
}
