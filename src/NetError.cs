/// <summary>
/// Values read under this name (UIDailyActivityPage.cs), numbered in declaration order.
/// </summary>
public class NetError
{
    public const int NONE = 0;
}
