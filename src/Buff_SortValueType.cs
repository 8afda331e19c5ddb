/// <summary>
/// Three sort-value levels, numbered 0, 1 and 2 from FirstStatus to ThirdStatus.
/// </summary>
public enum Buff_SortValueType
{
    FirstStatus = 0,
    SecondStatus = 1,
    ThirdStatus = 2
}
