/// <summary>
/// The fellow list's position filter: all, or one row (Position_Type's values).
/// </summary>
public enum PositionRuleType
{
    ALL = 0,
    Froward = 1,
    Middle = 2,
    Rear = 3,
}
