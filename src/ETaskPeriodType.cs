/// <summary>
/// Single period kind ETPT_THIRD_WEEK, with value 0, the enum default.
/// </summary>
public enum ETaskPeriodType
{
    ETPT_THIRD_WEEK = 0
}
