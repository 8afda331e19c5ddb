/// <summary>
/// Values read under this name (BadgeManager.cs), numbered in declaration order.
/// </summary>
public class UserItem
{
    public enum BaseType
    {
        BADGE = 0,
    }
}
