/// <summary>
/// Values read under this name (FourthWeekActivityData.cs), numbered in declaration order.
/// </summary>
public enum ResourceTypeEnum
{
    GOLD = 0,
    CREDIT = 1,
    STAMINA = 2,
}
