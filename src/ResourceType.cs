/// <summary>
/// Values read under this name (UIRandomBoxPage.cs), numbered in declaration order.
/// </summary>
public enum ResourceType
{
    Gold = 0,
    Diamond = 1,
}
