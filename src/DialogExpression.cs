/// <summary>
/// Count follows the last expression, so its value, four, equals the number of expressions.
/// </summary>
public enum DialogExpression
{
    Normal = 0,
    Happy = 1,
    Surprised = 2,
    Angry = 3,
    Count,
}
