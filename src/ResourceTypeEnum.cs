/// <summary>
/// Values read under this name (FourthWeekActivityData.cs), numbered in declaration order.
/// </summary>
public enum ResourceTypeEnum
{
    CREDIT = 1,
}
